using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverTransition : MonoBehaviour {

    public AudioSource a;
    private AudioClip ac;

	// Use this for initialization
	void Start () {
        ac = Resources.Load<AudioClip>("Sounds/loop");
        // PlayOneShot does not loop, so the clip plays once.
        a.PlayOneShot(ac);
	}
	
	// Update is called once per frame
	void Update () {
        // Held Space loads "logo".
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("logo");
        }
        
	}
}
