using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds no behavior. Pickups are handled in WeaponPickUpScript and Player.
/// </summary>
public class PickupScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

      
        
    }

}
