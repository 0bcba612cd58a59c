using UnityEngine;

/// <summary>
/// id 1–3 is a weapon, 4 ammo and 5 health. The light shows while the player is in range.
/// </summary>
public class WeaponPickUpScript : MonoBehaviour {

    public int id;

    public bool used = false;

    public int magCount;

    public Light myLight;

    private bool playerInside;

	// Use this for initialization
	void Start () {

        myLight = GetComponentInChildren<Light>();
        myLight.intensity = 0;

	}
	
	// Update is called once per frame
	void Update () {
       
        // Turns 30 degrees per second about Y.
        transform.Rotate(new Vector3(0, 15, 0) * Time.deltaTime * 2);

        // E removes a pickup of any id while the player is inside. Read here each frame, as a
        // press can fall between physics steps.
        if (playerInside && Input.GetKeyDown(KeyCode.E))
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Health goes on contact. Ammo goes only when the held weapon is not the pistol,
            // matching Player.
            if(id == 5)
            {
                Destroy(gameObject);
            }
            if (id == 4)
            {
                Player p = other.gameObject.GetComponent<Player>();
                if (p.weapons[p.currentWeapon] != 0)
                {
                    Destroy(gameObject);
                }
            }

            myLight.intensity = 8;
            playerInside = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {

            myLight.intensity = 0;
            playerInside = false;
        }
    }

}
