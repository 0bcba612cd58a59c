/*
 * Drives one spawned enemy: each frame it faces the player, fires an enemy bullet every two
 * seconds, closes in when farther than 15 units and backs off when nearer than 5. Player bullets
 * lower its health on contact, and the object is destroyed in LateUpdate once health reaches zero.
 * SpawnerScript sets player and playerPos right after instantiating it, before Start runs.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class EnemyAIVer2 : MonoBehaviour {

    public UnityEngine.AI.NavMeshAgent agent;

    public ThirdPersonCharacter character;

    public int health = 4;

    public float chaseSpeed = 1;

    public Transform playerPos;
    public GameObject player;

    public float playerDistance;

    private float direction;

    private bool tooClose = false;

    private float fireTimer;

    private Rigidbody rb;

	// Use this for initialization
	void Start () {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
	    character = GetComponent<ThirdPersonCharacter>();

        agent.updatePosition = true;
        // Rotation comes from Look instead of the agent.
        agent.updateRotation = false;

        playerDistance = Vector3.Distance(player.transform.position, transform.position);
        playerPos = player.transform;

        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {

        playerDistance = Vector3.Distance(player.transform.position, transform.position);
        // Angle pointing from the player toward this enemy; Retreat uses it as is, while Chase and
        // spawnBullet shift it by 180 to aim at the player.
        direction = AngleBetweenTwoPoints(transform.position, player.transform.position);

        Look();

        fireTimer += Time.deltaTime;

        // Resetting the timer to 0 drops any overshoot past 2 seconds.
        if (fireTimer >= 2)
        {
            spawnBullet(direction);
            fireTimer = 0;
        }

        // Between 5 and 15 units neither branch runs, so velocity is not set this frame.
        if (playerDistance > 15)
        {
            Chase();
        }

        if (playerDistance < 5)
        {
            Retreat();
        }
        
	}
    void LateUpdate()
    {
       if(health <= 0)
        {
            Destroy(gameObject);
        }
    }

    void Chase()
    {
        // Example: the player lies due +x, so direction is 180; 180 - 180 = 0 gives cos 1 and sin
        // 0, moving along +x toward the player.
        rb.velocity = new Vector3(Mathf.Cos(Mathf.Deg2Rad * (direction - 180)), 0, Mathf.Sin(Mathf.Deg2Rad * (direction - 180))) * 500 * Time.deltaTime;
    }

    void Retreat()
    {
        // With the same player position, direction 180 gives cos -1, moving along -x away from the
        // player.
        rb.velocity = new Vector3(Mathf.Cos(Mathf.Deg2Rad * (direction)), 0, Mathf.Sin(Mathf.Deg2Rad * (direction))) * 500 * Time.deltaTime;
    }

    void Shoot()
    {
        
    }
    void Look()
    {
        transform.LookAt(playerPos);
    }


    void spawnBullet(float direction)
    {
        GameObject go = Instantiate(Resources.Load("EnemyBullet", typeof(GameObject))) as GameObject;
        go.transform.position = gameObject.transform.position;
        go.transform.rotation = gameObject.transform.rotation;
        // Subtracting 180 turns the away-from-player angle into one aimed at the player.
        go.GetComponent<EnemyBulletBehavior>().direction = direction - 180;
        // Keeps the new bullet from hitting the enemy that fired it.
        Physics.IgnoreCollision(go.GetComponent<Collider>(), GetComponent<Collider>());
    }

    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        return Mathf.Atan2(a.z - b.z, a.x - b.x) * Mathf.Rad2Deg;
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Bullet")
        {
            // Damage is what Player gave the bullet, e.g. 2 for the pistol, so a 4-health enemy
            // falls to two pistol hits.
            health -= collision.gameObject.GetComponent<BulletBehavior>().damage;
        }
    }

}
