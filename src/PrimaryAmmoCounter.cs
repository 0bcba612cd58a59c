/*
 * Shows the current weapon's mag and reserve as "mag/ammo", with "inf" as the reserve for the
 * pistol, id 0, whose reload needs no ammo.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrimaryAmmoCounter : MonoBehaviour {

    public Player p;
    private Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

            if (p.weapons[p.currentWeapon] != 0)
            {
                text.text = string.Empty + p.mag[p.weapons[p.currentWeapon]] + "/" + p.ammo[p.weapons[p.currentWeapon]];
            }
            else
            {
                text.text = string.Empty + p.mag[p.weapons[p.currentWeapon]] + "/" + "inf";
            }
        
	}
}
