/*
 * These tests read each label's Text and the health bar's sprite name after Load's first frame.
 * They then change the player's weapons, mags, reserves and health through its fields and run one
 * more frame so the labels follow.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class HudTests
{
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    [Fact]
    public void HudShowsAmmoWeaponHealthEnemiesAndWave()
    {
        Load("GGJ17");
        Assert.Equal("Pistol", Text("WeaponName"));
        Assert.Equal("8/inf", Text("PrimaryAmmo"));
        Assert.Equal("", Text("SecondaryAmmo"));
        Assert.Equal("Enemies Left: 3", Text("EnemiesLeft"));
        Assert.Equal("Wave: 1", Text("Wave"));
        // The number in the sprite name follows health: it reads healthbar_2 once health is set to
        // 2 below.
        Assert.Equal("healthbar_6", Find("HealthBar").GetComponent<Image>().sprite.name);
        Assert.Equal("Current Mag: 8Weapon ids: 0,0", Text("Ammo"));
        Assert.Equal("Total Ammo: 0CurrentWeapon: 0", Text("TotalAmmo"));

        Player p = player;
        p.weapons[1] = 3;
        p.currentWeapon = 1;
        p.mag[3] = 6;
        p.ammo[3] = 18;
        p.health = 2;
        Run(1);
        Assert.Equal("Shotgun", Text("WeaponName"));
        Assert.Equal("6/18", Text("PrimaryAmmo"));
        Assert.Equal("8/inf", Text("SecondaryAmmo"));
        Assert.Equal("healthbar_2", Find("HealthBar").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SecondaryAmmoShowsTheReserveOfANonPistolInSlotZero()
    {
        Load("GGJ17");
        Player p = player;
        // Slot 0 now holds weapon 3, the shotgun, so the secondary label shows its 6 in the mag
        // and 18 in reserve instead of the pistol's 8/inf.
        p.weapons = new[] { 3, 1 };
        p.currentWeapon = 1;
        p.mag[3] = 6;
        p.ammo[3] = 18;
        Run(1);
        Assert.Equal("6/18", Text("SecondaryAmmo"));
    }

    [Fact]
    public void TheCameraFollowsThePlayer()
    {
        Load("GGJ17");
        Run(30, KeyCode.D, KeyCode.S);
        Vector3 c = Find("Main Camera").transform.position, p = Find("Player").transform.position;
        // After 30 frames of D and S, the camera's x and z match the player's and the camera stays
        // 20 units up.
        Assert.Equal(new[] { p.x, p.z, 20f }, new[] { c.x, c.z, c.y });
    }
}
