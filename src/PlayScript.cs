using UnityEngine;
using UnityEngine.SceneManagement;    //to enable us to reload scene
using UnityEngine.UI;                 //to enable us to access UI elements

public class PlayScript : MonoBehaviour {

	public Button button;
    
    // Use this for initialization
	void Start () 
    {
		button.onClick.AddListener (TaskOnClick);
	}

	//Event Listener. This is called when the button is clicked.
	void TaskOnClick()
	{
		// The scene name must match one in the build settings.
		SceneManager.LoadScene ("GGJ17");
	}
}
