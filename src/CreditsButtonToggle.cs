using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsButtonToggle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Space loads the scene named "menu".
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("menu");
        }
	}
}
