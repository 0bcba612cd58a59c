/*
 * Runs the player: mouse aiming by raycast, WASD movement, two weapon slots with per-weapon
 * magazines and reserve ammo, timed reloads, firing, pickups and the switch to the game-over
 * scene. Update handles input in order: aim, move, swap, reload, pickup, death check, and then
 * handleWeapons fires. Entering a pickup trigger records its id, used flag and mag count, which
 * the E key later applies to weapons, while ammo and health pickups act on entry. The HUD scripts
 * read weapons, currentWeapon, mag, ammo and health directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {

    //0 = pistol, 1 = machinegun, 2 = sniper, 3 = shotgun
    public int[] weapons;  //Weapons id
    /// <summary>
    /// mag, maxMag, ammo, startingAmmo, maxAmmo, weaponDamage and reloadTimes are indexed by weapon
    /// id, not by slot, so a weapon's mag survives swapping; read them as
    /// mag[weapons[currentWeapon]].
    /// </summary>
    public int[] mag;  //Current mag count
    public int[] maxMag;  //Max mag count
    public int[] ammo;  //Ammo for each gun
    public int[] startingAmmo;
    public int[] maxAmmo;  //Max ammo for each gun
    public int[] weaponDamage; //Damage for each gun

    //Reload times for each weapon
    public float[] reloadTimes;

    //Health player has
    public int health = 6;

    //Can we pick up the item we are standing on?
    public bool canPickup;

    /// <summary>
    /// Id of the pickup last entered, reset to 0 on leaving; 1 to 3 are weapons, 4 adds ammo and 5
    /// adds health.
    /// </summary>
    public int pickupId;

    public bool pickupUsed;

    public int pickupMagCount;

    private Vector3 movement;

    //The angle the player has to face
    private float direction;

    //Can we fire?
    private bool canFire = true;

    //Which weapon are we carrying.
    public int currentWeapon;

    //Is player reloading
    private bool reloading = false;

    //The timer to determine how long reloading takes
    private float reloadTimer = 0;

    public string weaponToPickup = string.Empty;

    /// <summary>
    /// bulletTime accumulates toward the next shot; bulletFireRate is the current weapon's
    /// interval, set in handleWeapons.
    /// </summary>
    private float bulletTime;
    private float bulletFireRate;

    private AudioClip pistolShot;
    private AudioClip pistolReload;
    private AudioClip shotgunShot;
    private AudioClip shotgunReload;
    private AudioClip sniperShot;
    private AudioClip sniperReload;

    private AudioSource audioSource;

    private AudioClip hit;

    private Rigidbody rb;

    // Use this for initialization
    void Start()
    {
        //Create the two weapon slots
        weapons = new int[2];

        //Create arrays with default values
        //Bullets : 0 = Pistol, 1 = Machine Gun, 2 = Sniper, 3 = Shotgun
        mag = new int[] { 8, 0, 0, 0 };
        // The pistol starts with a full 8-round mag; the others hold nothing until picked up.
        maxMag = new int[] { 8, 25, 1, 6 };

        //Create the ammo arrays
        //Bullets: 0 = Pistol, 1 = Machinegun, 2 = Sniper, 3 = Shotgun
        ammo = new int[4];
        // The pistol's reserve is 0 because its reload refills the mag without drawing ammo.
        maxAmmo = new int[] { 0, 200, 18, 60 };
        startingAmmo = new int[] { 0, 75, 8, 18 };

        //Create one  array with default values
        //Amount of time for each weapon to reload. must match with starting weapons
        //Pistol = 0, MachineGun = 1, Sniper = 2, Shotgun = 3
        reloadTimes = new float[] { 0.5f, 1.0f, 2.0f, 1.5f };

        //Create one array with default values
        weaponDamage = new int[] { 2, 1, 10, 2 };

        rb = GetComponent<Rigidbody>();

        movement = Vector3.zero;

        pistolShot = Resources.Load<AudioClip>("Sounds/pistolshot");
        pistolReload = Resources.Load<AudioClip>("Sounds/pistolreload");
        shotgunShot = Resources.Load<AudioClip>("Sounds/shotgunshot");
        shotgunReload = Resources.Load<AudioClip>("Sounds/shotgunreload");
        sniperShot = Resources.Load<AudioClip>("Sounds/snipershot");
        sniperReload = Resources.Load<AudioClip>("Sounds/sniperreload");
        hit = Resources.Load<AudioClip>("Sounds/hit");
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        //Part that controls rotation

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit rayHit = new RaycastHit();
        if (Physics.Raycast(ray, out rayHit, 100))
        {
            Vector3 pos = rayHit.point;
            Vector3 diff = pos - transform.position;
            // The 180 subtracted here is undone in spawnBullet, so bullets head at the cursor: a
            // hit straight along +x gives -180 here and -360 there, which points along +x.
            direction = Mathf.Atan2(diff.z, diff.x) * Mathf.Rad2Deg - 180;
        }

        //Part that controls movement
        float lrMove = (Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0);
        float fbMove = (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0);
        if (lrMove != 0 && fbMove != 0)
        {
            // 1/sqrt(2) ≈ 0.707 keeps diagonal speed equal to straight speed: (0.707, 0, 0.707)
            // has length 1.
            float offset = 1 / Mathf.Sqrt(2);
            lrMove *= offset;
            fbMove *= offset;
        }
        movement = new Vector3(lrMove, 0, fbMove);
        rb.velocity = movement * 1000 * Time.deltaTime;

        //Dash
        if (Input.GetMouseButtonDown(1))
        {
            // The doubled speed lasts only the press frame; the next Update's movement step sets
            // velocity back to normal.
            rb.velocity = movement * 2000 * Time.deltaTime;
        }

        //Scroll weapons
        if (scrolling())
        {
            // Slot 1 holding id 0 means only the pistol is carried, so there is nothing to swap
            // to.
            if (weapons[1] != 0)
            {
                if (currentWeapon == 0)
                {
                    currentWeapon = 1;
                }
                else
                {
                    currentWeapon = 0;
                }
            }
        }

        if(Input.GetKeyDown(KeyCode.R) && !reloading)
        {
            reloading = true;
            // The machine gun reuses the pistol reload clip.
            switch(weapons[currentWeapon])
            {
                case 0:
                    audioSource.PlayOneShot(pistolReload);
                    break;
                case 1:
                    audioSource.PlayOneShot(pistolReload);
                    break;
                case 2:
                    audioSource.PlayOneShot(sniperReload);
                    break;
                case 3:
                    audioSource.PlayOneShot(shotgunReload);
                    break;
            }
        }

        //Reload timer
        if (reloading)
        {
            
            reloadTimer += Time.deltaTime;

            // The reload finishes on the first frame the timer passes the weapon's time, e.g. over
            // 1.5 s for the shotgun.
            if (reloadTimer > reloadTimes[weapons[currentWeapon]])
            {
                

                if (weapons[currentWeapon] == 0)
                {
                    // The pistol refills from nothing, so its ammo is unlimited.
                    mag[weapons[currentWeapon]] = maxMag[weapons[currentWeapon]];
                } 
                else 
                {
                    // Rounds needed to fill the mag. Example: shotgun mag 2 of 6 with 18 in
                    // reserve gives remainder 4, mag 6 and reserve 14; with 3 in reserve, mag 5
                    // and reserve 0.
                    int remainder = maxMag[weapons[currentWeapon]] - mag[weapons[currentWeapon]];
                    if (ammo[weapons[currentWeapon]] > remainder)
                    {
                        mag[weapons[currentWeapon]] = maxMag[weapons[currentWeapon]];
                        ammo[weapons[currentWeapon]] -= remainder;
                    } 
                    else 
                    {
                        mag[weapons[currentWeapon]] += ammo[weapons[currentWeapon]];
                        ammo[weapons[currentWeapon]] = 0;
                    }
                }

                reloading = false;
                reloadTimer = 0;
                // Firing is allowed right after a reload, and the fire-rate clock restarts.
                canFire = true;
                bulletTime = 0;
            }
        }

        if (canPickup)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // Only weapon ids 1 to 3 are taken with E; ammo and health pickups act on entry
                // instead.
                if (pickupId > 0 && pickupId < 4)
                {
                    if (weapons[0] == pickupId || weapons[1] == pickupId)
                    {
                        // Owning the weapon already turns the pickup into ammo, capped at maxAmmo;
                        // e.g. a sniper reserve of 14 + 8 = 22 is cut to 18.
                        ammo[pickupId] += startingAmmo[pickupId];
                        if (ammo[pickupId] > maxAmmo[pickupId])
                        {
                            ammo[pickupId] = maxAmmo[pickupId];
                        }
                    }
                    else
                    {
                        // Both slots at 0 means pistol only, so the new weapon goes to slot 1 and
                        // is selected; otherwise it replaces the weapon in the current slot, the
                        // pistol included.
                        if (weapons[0] == 0 && weapons[1] == 0)
                        {
                            weapons[1] = pickupId;
                            currentWeapon = 1;
                        }
                        else
                        {
                            weapons[currentWeapon] = pickupId;
                        }
                        // The mag takes the pickup's count; the reserve resets to startingAmmo
                        // only for an unused pickup, otherwise the earlier reserve for that id
                        // stays.
                        mag[pickupId] = pickupMagCount;
                        if (!pickupUsed)
                        {
                            ammo[pickupId] = startingAmmo[pickupId];
                        }
                    }

                }
            }
        }

        if (health <= 0)
        {
            SceneManager.LoadScene("GameOver");
        }

        movement = Vector3.zero;
        handleWeapons();
    }

    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        return Mathf.Atan2(a.z - b.z, a.x - b.x) * Mathf.Rad2Deg;
    }


    void handleWeapons()
    {

        bulletTime += Time.deltaTime;
        int currentWeaponId = weapons[currentWeapon];
        switch (currentWeaponId)
        {
            case 0: bulletFireRate = 0.35f; break;
            case 1: bulletFireRate = 0.1f; break;
            case 2: bulletFireRate = 0.1f; break;
            case 3: bulletFireRate = 0.5f; break;
            default: break;
        }

        if (bulletTime > bulletFireRate)
        {
            // Subtracting the interval instead of zeroing keeps the overshoot; since only one
            // interval is removed per frame, time built up while not firing can allow shots on
            // several frames in a row until it is drained.
            bulletTime -= bulletFireRate;
            canFire = true;
        }

        // The mag is checked by weapon id, and a reload in progress blocks firing.
        if(Input.GetMouseButton(0) && canFire && mag[weapons[currentWeapon]] > 0 && !reloading)
        {
            switch (currentWeaponId)
            {
                case 0:
                    spawnBullet(direction);
                    audioSource.PlayOneShot(pistolShot);
                    break;
                case 1:
                    spawnBullet(direction + Random.Range(-3f, 3f));
                    audioSource.PlayOneShot(pistolShot);
                    break;
                case 2:
                    spawnBullet(direction);
                    audioSource.PlayOneShot(sniperShot);
                    break;
                case 3:
                    // The shotgun fires 7 pellets spread ±15 degrees but uses one round of the
                    // mag.
                    for (int i = 0; i < 7; ++i)
                    {
                        spawnBullet(direction + Random.Range(-15f, 15f));
                    }
                    audioSource.PlayOneShot(shotgunShot);
                    break;
                default: break;
            }
            canFire = false;
            mag[weapons[currentWeapon]]--;
        }
    }

    void spawnBullet(float direction)
    {
        GameObject go = Instantiate(Resources.Load("Bullet", typeof(GameObject))) as GameObject;
        go.transform.position = transform.position;
        go.transform.rotation = transform.rotation;
        BulletBehavior bb = go.GetComponent<BulletBehavior>();
        bb.direction = direction - 180;
        // Damage comes from the weapon held at spawn time: 2, 1, 10 or 2 for ids 0 to 3.
        bb.damage = weaponDamage[weapons[currentWeapon]];
        Physics.IgnoreCollision(go.GetComponent<Collider>(), GetComponent<Collider>());
    }

    bool scrolling()
    {
        // Any wheel movement, up or down, counts as one swap.
        if(Input.GetAxis("Mouse ScrollWheel") == 0)
        {
            return false;
        } else
        {
            return true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "pickup")
        {
            WeaponPickUpScript wp = other.gameObject.GetComponent<WeaponPickUpScript>();
            pickupId = wp.id;
            // An ammo pickup tops up the held weapon's reserve by its startingAmmo, capped at
            // maxAmmo; nothing happens while the pistol is held.
            if(pickupId == 4)
            {
                if(weapons[currentWeapon] != 0)
                {
                    ammo[weapons[currentWeapon]] += startingAmmo[weapons[currentWeapon]];
                    if(ammo[weapons[currentWeapon]] > maxAmmo[weapons[currentWeapon]])
                    {
                        ammo[weapons[currentWeapon]] = maxAmmo[weapons[currentWeapon]];
                    }
                }
                
            }
            
            if(pickupId == 5)
            {
                // A health pickup adds 2 up to a cap of 6, e.g. 5 becomes 6.
                health += 2;
                if(health > 6)
                {
                    health = 6;
                }
            }
            // Enables E in Update and keeps the pickup's fields so Update can apply them without
            // the object.
            canPickup = true;
            pickupUsed = wp.used;
            pickupMagCount = wp.magCount;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "pickup")
        {
            weaponToPickup = string.Empty;
            canPickup = false;
            // Leaving clears all pickup state, so E does nothing until another pickup is entered.
            pickupId = 0;
            pickupUsed = false;
            pickupMagCount = 0;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "EnemyBullet")
        {
            audioSource.PlayOneShot(hit);
            // Each enemy bullet costs one health whatever its damage field holds; at 0, Update
            // loads GameOver.
            health--;
        }
    }
}
