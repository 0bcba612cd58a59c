using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Space loads the scene named "menu". A press, so Space still held from the game-over
        // screen does not skip the logo.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("menu");
        }
	}
}
