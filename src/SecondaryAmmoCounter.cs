/*
 * Shows "mag/ammo" for the weapon in the slot that is not selected, and stays blank while slot 1
 * holds id 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecondaryAmmoCounter : MonoBehaviour {

    public Player p;
    private Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        if(p.weapons[1] == 0)
        {
            text.text = string.Empty;
        } else
        {
            // Maps slot 0 to 1 and slot 1 to 0: |0 - 1| = 1, |1 - 1| = 0.
            int otherWeapon = Mathf.Abs(p.currentWeapon - 1);
            // Id 0 is the pistol, shown with an unlimited reserve.
            if (p.weapons[otherWeapon] != 0)
            {
                text.text = string.Empty + p.mag[p.weapons[otherWeapon]] + "/" + p.ammo[p.weapons[otherWeapon]];
            }
            else
            {
                text.text = string.Empty + p.mag[p.weapons[otherWeapon]] + "/" + "inf";
            }
        }
	}
}
