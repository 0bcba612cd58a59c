/*
 * Drives the GGJ17 arena through the static Game helpers: each test loads the scene, advances
 * frames with keys held, then checks position, weapon slots, magazines, reserves, health and
 * sounds. State carries across Run calls until the next Load restarts the scene. Weapon ids index
 * mag and ammo, weapons holds two slots and currentWeapon picks one.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayerTests
{
    [Fact]
    public void WasdMovesDiagonalsNoFasterAndRightMouseDashes()
    {
        Load("GGJ17");
        Run(60, KeyCode.W);
        Vector3 p = Find("Player").transform.position;
        Assert.InRange(p.z, 15.5f, 17f);
        // Straight W moves the player only along z, about 16 units in 60 frames.
        Assert.Equal(0, p.x, 3);

        Load("GGJ17");
        Run(60, KeyCode.W, KeyCode.D);
        p = Find("Player").transform.position;
        Assert.Equal(p.x, p.z, 3);
        // Equal x and z at the same distance a straight run covers mean diagonal input is no
        // faster.
        Assert.InRange(Vector3.Distance(p, new Vector3(0, 0.5f, 0)), 15.5f, 17f);

        // No Load here: one frame of W with right mouse sets the z velocity to 2000/60, about
        // 33.33.
        Run(1, KeyCode.W, KeyCode.Mouse1);
        Assert.Equal(2000f / 60, Find("Player").GetComponent<Rigidbody>().velocity.z, 2);
    }

    [Fact]
    public void AimFollowsTheCursorThroughTheCamera()
    {
        Load("GGJ17");
        // This cursor point projects through the camera to straight ahead along +z, so the bullet
        // travels forward with x near 0.
        Input.mousePosition = new Vector3(400, 500, 0);
        Run(1, KeyCode.Mouse0);
        Run(10);
        Vector3 b = Find("Bullet(Clone)").transform.position;
        Assert.True(b.z > 3);
        Assert.Equal(0, b.x, 3);
    }

    [Fact]
    public void FiringSpendsARoundAShotAtEachWeaponsRate()
    {
        Load("GGJ17");
        // Three pistol shots in 60 frames, one round each, leave 5 in the magazine.
        Run(60, KeyCode.Mouse0);
        Assert.Equal(5, player.mag[0]);
        Assert.Equal(3, Played("pistolshot"));
        Assert.Equal(2, Find("Bullet(Clone)").GetComponent<BulletBehavior>().damage);

        Load("GGJ17");
        player.weapons[1] = 3;
        player.currentWeapon = 1;
        player.mag[3] = 6;
        // One shot with weapon 3 spends one round but spawns seven bullets and plays one sound.
        Run(1, KeyCode.Mouse0);
        Assert.Equal(5, player.mag[3]);
        Assert.Equal(7, All("Bullet(Clone)").Length);
        Assert.Equal(1, Played("shotgunshot"));
    }

    [Fact]
    public void RTakesTheWeaponsReloadTimeAndRefillsThePistolFromNothing()
    {
        Load("GGJ17");
        player.mag[0] = 0;
        Run(1, KeyCode.R);
        // After 26 frames the magazine is still empty, and by 36 it is full at 8 even though the
        // reserve is empty.
        Run(25);
        Assert.Equal(0, player.mag[0]);
        Run(10);
        Assert.Equal(8, player.mag[0]);
        Assert.Equal(1, Played("pistolreload"));
    }

    [Fact]
    public void ReloadTakesWhatTheReserveHolds()
    {
        Load("GGJ17");
        Player p = player;
        p.weapons[1] = 3;
        p.currentWeapon = 1;
        p.mag[3] = 2;
        p.ammo[3] = 18;
        Run(1, KeyCode.R);
        // Magazine 2 and reserve 18: four rounds move, giving 6 and 14.
        Run(100);
        Assert.Equal(new[] { 6, 14 }, new[] { p.mag[3], p.ammo[3] });

        p.mag[3] = 2;
        // A reserve of 3 fills the magazine only to 5 and leaves 0.
        p.ammo[3] = 3;
        Run(1, KeyCode.R);
        Run(100);
        Assert.Equal(new[] { 5, 0 }, new[] { p.mag[3], p.ammo[3] });
    }

    [Fact]
    public void ScrollSwitchesSlotsOnlyWithASecondWeapon()
    {
        Load("GGJ17");
        Input.scroll = 1;
        Run(1);
        Assert.Equal(0, player.currentWeapon);
        // With slot 1 filled, scrolling either way toggles between the slots, while with it empty
        // the pistol stayed selected.
        player.weapons[1] = 2;
        Input.scroll = -1;
        Run(1);
        Assert.Equal(1, player.currentWeapon);
        Input.scroll = 1;
        Run(1);
        Assert.Equal(0, player.currentWeapon);
    }

    [Fact]
    public void PickupsLightUpTurnAndGiveWeaponsOnEAndAmmoOnContact()
    {
        Load("GGJ17");
        Run(12, KeyCode.D);
        // Near the machinegun its light is at 8 while the sniper stays dark, and the sniper's yaw
        // is 13 × 0.5 = 6.5 degrees.
        Assert.Equal(8, Find("machinegun").GetComponent<Light>().intensity);
        Assert.Equal(0, Find("sniper").GetComponent<Light>().intensity);
        Assert.Equal(13 * 0.5f, Find("sniper").transform.rotation.eulerAngles.y, 2);

        // E takes the machinegun into slot 1 and selects it with 25 loaded and 75 in reserve, then
        // removes the pickup.
        Run(1, KeyCode.E);
        Run(1);
        Player p = player;
        Assert.Equal(new[] { 0, 1 }, p.weapons);
        Assert.Equal(1, p.currentWeapon);
        Assert.Equal(new[] { 25, 75 }, new[] { p.mag[1], p.ammo[1] });
        Assert.Empty(All("machinegun"));

        // Walking to the ammo pickup adds 75 to the held machinegun's reserve and removes the
        // pickup.
        Run(12, KeyCode.A);
        Run(14, KeyCode.S);
        Assert.Equal(150, p.ammo[1]);
        Assert.Empty(All("ammo"));

        // E on the very frame the player steps in takes the pickup too.
        Load("GGJ17");
        Run(11, KeyCode.D);
        Run(1, KeyCode.D, KeyCode.E);
        Run(1);
        Assert.Equal(new[] { 0, 1 }, player.weapons);
        Assert.Empty(All("machinegun"));
    }

    [Fact]
    public void PickupRules()
    {
        // A carried weapon's pickup adds its starting ammo up to the cap.
        Load("GGJ17");
        Player p = player;
        p.weapons[1] = 1;
        p.ammo[1] = 180;
        Run(12, KeyCode.D);
        Run(1, KeyCode.E);
        // 180 + 75 passes the cap, so the reserve stops at 200.
        Assert.Equal(200, p.ammo[1]);

        // The ammo pickup does nothing while the pistol is held, and stays.
        Load("GGJ17");
        p = player;
        Run(14, KeyCode.S);
        Assert.Equal(new int[4], p.ammo);
        Assert.Single(All("ammo"));

        // Health heals 2, capped at 6.
        Load("GGJ17");
        p = player;
        p.health = 5;
        Run(17, KeyCode.W, KeyCode.D);
        Run(1);
        // 5 + 2 = 7 is capped to 6.
        Assert.Equal(6, p.health);
        Assert.Empty(All("health"));
    }

    [Fact]
    public void AnEnemyBulletCostsOneHealthAndTheLastOneEndsTheGame()
    {
        Load("GGJ17");
        // Spawned at (0, 3) and heading -90, the bullet hits the player within 20 frames and is
        // removed.
        Spawn("EnemyBullet", 0, 3).GetComponent<EnemyBulletBehavior>().direction = -90;
        Run(20);
        Assert.Equal(5, player.health);
        Assert.Equal(1, Played("hit"));
        Assert.Empty(All("EnemyBullet(Clone)"));

        player.health = 1;
        Spawn("EnemyBullet", 0, 3).GetComponent<EnemyBulletBehavior>().direction = -90;
        Run(20);
        // At 1 health the hit loads the GameOver scene.
        Assert.Equal("GameOver", Engine.sceneName);
    }

    [Fact]
    public void FootstepsPlayOnlyWhileWalking()
    {
        Load("GGJ17");
        Run(30, KeyCode.W);
        Assert.Equal(2, Played("footstep"));
        Run(30);
        // Idle frames add no footsteps.
        Assert.Equal(2, Played("footstep"));
    }
}
