/*
 * Each test loads the arena, which runs one frame, then moves enemies or changes the player's
 * weapon fields. It runs frames with keys held and checks health, positions and clone counts found
 * by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class EnemyTests
{
    /// <summary>
    /// Enemies are the R_1 prefab clones, indexed in creation order.
    /// </summary>
    static GameObject Enemy(int i) { return All("R_1(Clone)")[i]; }

    static float Distance(GameObject enemy) { return Vector3.Distance(enemy.transform.position, Find("Player").transform.position); }

    [Fact]
    public void APistolBulletHurtsAnEnemyAndIsRemoved()
    {
        Load("GGJ17");
        GameObject enemy = Enemy(0);
        enemy.transform.position = new Vector3(3, 0.5f, 0);
        // With the camera at (0, 20, 0), screen x 600 maps to world x (600 − 400) / 20 = 10 and
        // screen y 300 maps to z 0, so the mouse points at a spot beyond the enemy at x 3 on the
        // same line.
        Input.mousePosition = new Vector3(600, 300, 0);
        Run(1, KeyCode.Mouse0);
        Run(10);
        Assert.Equal(2, enemy.GetComponent<EnemyAIVer2>().health);
        Assert.Empty(All("Bullet(Clone)"));
    }

    [Fact]
    public void ASniperBulletPassesThroughAndRemovesTheEnemy()
    {
        Load("GGJ17");
        player.weapons[1] = 2;
        player.currentWeapon = 1;
        player.mag[2] = 1;
        GameObject enemy = Enemy(0);
        enemy.transform.position = new Vector3(3, 0.5f, 0);
        Input.mousePosition = new Vector3(600, 300, 0);
        Run(1, KeyCode.Mouse0);
        Run(10);
        Assert.DoesNotContain(enemy, Engine.objects);
        Assert.True(Find("Bullet(Clone)").transform.position.x > 4);
    }

    [Fact]
    public void EnemiesFaceChaseBackOffAndFireEveryTwoSeconds()
    {
        Load("GGJ17");
        GameObject far = Enemy(1), near = Enemy(2);
        // From the (20, 20) spawn point, facing the player at the origin, LookAt gives Atan2(−20,
        // −20) = −135 degrees.
        Assert.Equal(-135, far.transform.rotation.eulerAngles.y, 1);
        float before = Distance(far);
        near.transform.position = new Vector3(0, 0.5f, -3);
        Run(10);
        Assert.True(Distance(far) < before - 1);
        Assert.True(Distance(near) > 4);

        Run(105);
        Assert.Empty(All("EnemyBullet(Clone)"));
        // Load's frame plus 10 and 105 make 116 frames, under the 120 frames of two seconds at
        // 1/60 s. Eight more frames pass that mark, and the three enemies give three bullets.
        Run(8);
        Assert.Equal(3, All("EnemyBullet(Clone)").Length);
    }

    [Fact]
    public void ANewWaveStartsWithOneEnemyLeft()
    {
        Load("GGJ17");
        Object.Destroy(Enemy(0));
        Object.Destroy(Enemy(1));
        Run(2);
        SpawnerScript s = Find("Spawner").GetComponent<SpawnerScript>();
        Assert.Equal(2, s.wave);
        Assert.Equal(7, All("R_1(Clone)").Length);
    }

    [Fact]
    public void QStartsAWaveOfWaveTimesSpawnPoints()
    {
        Load("GGJ17");
        Run(1, KeyCode.Q);
        Assert.Equal(9, All("R_1(Clone)").Length);
    }
}
