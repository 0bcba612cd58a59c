using UnityEngine;
using UnityEngine.UI;

public class UIWaveText : MonoBehaviour {

    public SpawnerScript p;

    private Text t;

	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Starts at 1 and rises whenever the spawner begins a wave.
        t.text = "Wave: " + p.wave;
	}
}
