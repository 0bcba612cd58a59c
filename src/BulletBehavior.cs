/*
 * Moves a player-fired projectile across the ground plane and removes it on impact;
 * Player.spawnBullet sets its direction and damage right after instantiating it. Collision and
 * trigger contacts follow the same rule: the player, bullets, enemy bullets and pickups are
 * passed, and anything else destroys it, except that a damage-10 bullet passes enemies.
 */
using UnityEngine;

public class BulletBehavior : MonoBehaviour {

    /// <summary>
    /// Heading in degrees on the XZ plane: 0 points along +x and 90 along +z.
    /// </summary>
    public float direction;
    private Rigidbody rb;
    public int damage;

	// Use this for initialization
	void Start () {

        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
            // Speed is 2000 * deltaTime, so the velocity is recomputed every frame.
            rb.velocity = new Vector3(Mathf.Cos(Mathf.Deg2Rad * direction), 0, Mathf.Sin(Mathf.Deg2Rad * direction)) * 2000 * Time.deltaTime;
	}

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "pickup")
        {
            // Stops later contacts between this bullet and the pickup.
            Physics.IgnoreCollision(GetComponent<Collider>(), collision.gameObject.GetComponent<Collider>());
        }
        if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "Bullet" && collision.gameObject.tag != "EnemyBullet" && collision.gameObject.tag != "pickup")
        {
            // Only the sniper carries damage 10 in Player.weaponDamage, so its bullets go on
            // through enemies; the enemy still takes the damage in its own OnCollisionEnter.
            if(damage == 10 && collision.gameObject.tag == "Enemy")
            {
                //do nothing
            }
            else
            {
                Destroy(gameObject);
            }
            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pickup")
        {
            Physics.IgnoreCollision(GetComponent<Collider>(), other.gameObject.GetComponent<Collider>());
        }
        if (other.gameObject.tag != "Player" && other.gameObject.tag != "Bullet" && other.gameObject.tag != "EnemyBullet" && other.gameObject.tag != "pickup")
        {
            if (damage == 10 && other.gameObject.tag == "Enemy")
            {
                //do nothing
            }
            else
            {
                Destroy(gameObject);
            }

        }
    }
}
