using UnityEngine;

/// <summary>
/// At start, spawns one enemy at each Spawner-tagged object. Each new wave then adds wave × sites
/// more.
/// </summary>
public class SpawnerScript : MonoBehaviour {

    public Player player;

    public GameObject[] spawnSites;

    public GameObject[] enemies;

    public int wave = 1;

    // Use this for initialization
    void Start () {

        //Get spawners from map
        spawnSites = GameObject.FindGameObjectsWithTag("Spawner");

        //Loop through all spawners no matter how many there are
        foreach (GameObject spawnSite in spawnSites)
        {
            // Resources prefabs cannot hold scene references, so the player links are set here.
            GameObject enemyObject = Instantiate(Resources.Load("R_1", typeof(GameObject))) as GameObject;
            EnemyAIVer2 enemy = enemyObject.GetComponent<EnemyAIVer2>();
            enemy.transform.position = spawnSite.transform.position;
            enemy.player = player.gameObject;
            enemy.playerPos = player.transform;
        }
     

	}
	
	// Update is called once per frame
	void Update () {

        //Get enemies in scene
        enemies = GameObject.FindGameObjectsWithTag("Enemy");

        // A new wave starts at one enemy left, which survives into it, or on Q. Going from wave 1
        // to 2 with 3 sites adds 6 enemies. With no sites, wave rises every frame.
        if(enemies.Length <= 1 || Input.GetKeyDown(KeyCode.Q))
        {
            wave++;
            for(int i = 0; i < wave; ++i)
            {
                //Loop through all spawners no matter how many there are
                foreach (GameObject spawnSite in spawnSites)
                {
                    GameObject enemyObject = Instantiate(Resources.Load("R_1", typeof(GameObject))) as GameObject;
                    EnemyAIVer2 enemy = enemyObject.GetComponent<EnemyAIVer2>();
                    enemy.transform.position = spawnSite.transform.position;
                    enemy.player = player.gameObject;
                    enemy.playerPos = player.transform;
                }
            }
        }
          
	}
}
