using UnityEngine;
using UnityEngine.UI;

public class HealthBarScript : MonoBehaviour {

    private Image i;
    public Player p;

    private Sprite[] healthbar;

	// Use this for initialization
	void Start () {
        i = GetComponent<Image>();
        healthbar = Resources.LoadAll<Sprite>("UI/healthbar");
	}
	
	// Update is called once per frame
	void Update () {
        // Health indexes the sprite slices directly, so they must cover 0 through 6.
        i.sprite = healthbar[p.health];
	}
}
