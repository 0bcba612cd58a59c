using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public GameObject player;

    private Vector3 offset;

	// Use this for initialization
	void Start () {
        // The offset is captured once, so the camera's scene placement sets the view.
        offset = transform.position - player.transform.position;
	}

    // Update is called once per frame
    void LateUpdate()
    {
        transform.position = player.transform.position + offset;
    }

}
