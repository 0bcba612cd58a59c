/*
 * Labels the HUD with the name of the weapon in the current slot, chosen by weapon id 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponUIScript : MonoBehaviour {

  

    public Player p;

    private Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Any other id leaves the previous label in place.
        switch (p.weapons[p.currentWeapon])
        {
                case 0:
                text.text = "Pistol";
                break;
                case 1:
                text.text = "Assault Rifle";
                break;
                case 2:
                text.text = "Sniper Rifle";
                break;
                case 3:
                text.text = "Shotgun";
                break;
        }
	}
}
