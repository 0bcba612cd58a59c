/*
 * Moves an enemy-fired projectile across the ground plane at half the speed of the player's
 * bullets, and destroys it on touching anything but player bullets, enemies, other enemy bullets
 * or pickups, which includes the player.
 */
using UnityEngine;

public class EnemyBulletBehavior : MonoBehaviour {

    public float direction;
    private Rigidbody rb;

    public int damage = 1;
	// Use this for initialization
	void Start () {

        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
            // Same heading convention as BulletBehavior: 0 degrees points along +x.
            rb.velocity = new Vector3(Mathf.Cos(Mathf.Deg2Rad * direction), 0, Mathf.Sin(Mathf.Deg2Rad * direction)) * 1000 * Time.deltaTime;
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Bullet" && collision.gameObject.tag != "Enemy" && collision.gameObject.tag != "EnemyBullet" && collision.gameObject.tag != "pickup")
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Bullet" && other.gameObject.tag != "Enemy" && other.gameObject.tag != "EnemyBullet" && other.gameObject.tag != "pickup")
        {
            Destroy(gameObject);
        }
    }
}
