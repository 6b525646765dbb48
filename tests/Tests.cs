/*
 * Checks steering, chasing, enemy waves, the powerup and knockback by driving whole frames through
 * Scene.Run and comparing positions, velocities and counts. Xunit makes a new Tests instance for
 * each fact, so each fact reloads the scene through the field initializer. Before each fact, the
 * constructor puts the player at x = 50 and runs one frame so that Start runs and the first enemy
 * exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
    PlayerController player = Scene.Load();
    Vector3 side = new(50, 0, 0);
    Rigidbody enemyrb;

    public Tests()
    {
        player.transform.position = side;
        Scene.Run(0, 0, 1);
        enemyrb = Object.FindObjectsOfType<Enemy>()[0].GetComponent<Rigidbody>();
    }

    [Fact]
    public void Steering()
    {
        Scene.Run(0, 1, 50);
        Scene.Run(-1, 0, 50);
        Assert.Equal("(53.91, 0.00, -3.28)", player.transform.position.ToString());
    }

    [Fact]
    public void Chasing()
    {
        enemyrb.transform.position = side * 2;
        Scene.Run(0, 0, 1);
        Assert.Equal("(-0.20, 0.00, 0.00)", enemyrb.velocity.ToString());
    }

    [Fact]
    public void Waves()
    {
        foreach (int wave in new[] { 1, 2, 2, 3, 3, 4 })
        {
            Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
            Assert.Equal(wave, enemies.Length);
            foreach (Enemy enemy in enemies)
                enemy.transform.position = new(0, -11, 0);
            Scene.Run(0, 0, 2);
        }
        // The powerup template is also a trigger, but it is inactive, so FindObjectsOfType leaves
        // it out of this count.
        Assert.Equal(7, Object.FindObjectsOfType<Collider>().Count(c => c.isTrigger
            && System.Math.Abs(c.transform.position.x) <= 9 && System.Math.Abs(c.transform.position.z) <= 9));
    }

    [Fact]
    public void Powerup()
    {
        Object.Instantiate(GameObject.Find("Powerup"), side, 0);
        Scene.Run(0, 0, 50);
        // Find skips the inactive template, so this moves an active powerup onto the player. The
        // 240 frames are 4.8 seconds with the power still on, and the 20 frames after them (0.4
        // seconds) end it.
        GameObject.Find("Powerup").transform.position = side;
        Scene.Run(0, 0, 240);
        Assert.Null(GameObject.Find("Powerup"));
        Assert.Equal("(50.00, -0.50, 0.00)", player.powerindicator.transform.position.ToString());
        Assert.True(player.haspowerup && player.powerindicator.activeSelf);
        Scene.Run(0, 0, 20);
        Assert.False(player.haspowerup || player.powerindicator.activeSelf);
    }

    [Fact]
    public void KnockBack()
    {
        foreach (bool power in new[] { false, true })
        {
            player.haspowerup = power;
            // An offset of 0.8 is under the contact distance of 1, so the next frame sends a
            // collision enter. Moving the enemy away and running one more frame clears the
            // touching pair, so the second pass gets a fresh enter event.
            enemyrb.transform.position = side + new Vector3(0, 0, 0.8f);
            enemyrb.velocity = default;
            Scene.Run(0, 0, 1);
            Assert.Equal(power ? 39.6f : -0.2f, enemyrb.velocity.z, 3);
            enemyrb.transform.position = side * 2;
            Scene.Run(0, 0, 1);
        }
    }
}
