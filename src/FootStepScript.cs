using UnityEngine;

public class FootStepScript : MonoBehaviour {

    //Audio source component
    private AudioSource a;

    //THe audio clip we want to play
    private AudioClip ac;

	// Use this for initialization
	void Start () {
	   //Assign all the components to the variables
        a = GetComponent<AudioSource>();
        // Loaded from a Resources folder, so the path is relative to it.
        ac = Resources.Load<AudioClip>("Sounds/footstep");
	}
	
	// Update is called once per frame
	void Update () {
        //If player is walking
	    if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.W) ||
                Input.GetKey(KeyCode.S))
        {
            //Audio is not playing
            if (!a.isPlaying)
            {
                //Play footstep audio
                a.PlayOneShot(ac);
            }
        }
	
	}
}
