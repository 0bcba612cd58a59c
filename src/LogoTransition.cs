using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Held Space loads the scene named "menu".
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("menu");
        }
	}
}
