/*
 * Tests for a small Unity game in which a virus moves with the input axes, eats smaller cells to
 * grow, shrinks when bullets hit it, and restarts the scene when it is lost, along with path
 * walkers, a drifting red cell and an enemy spawner. Each test opens a fresh scene with
 * Host.NewScene and builds its objects by hand, setting public fields before any time passes. It
 * then advances simulated time with Host.Run or single Host.Frame steps and asserts on positions,
 * scales and which objects still exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VirusShooterTests
{
    /// <summary>
    /// Builds a bare virus of the given scale with speed 2. The circle collider is what a later
    /// test hands to a bullet's trigger, and the AudioSource stored in clip lets a test see that
    /// eating played a sound.
    /// </summary>
    private static Virus MakeVirus(float scale)
    {
        Virus virus = new GameObject("virus").AddComponent<Virus>();
        virus.gameObject.AddComponent<CircleCollider2D>();
        virus.transform.localScale = new Vector3(scale, scale, 1f);
        virus.moveSpeed = 2f;
        virus.clip = virus.gameObject.AddComponent<AudioSource>();
        return virus;
    }

    [Fact]
    public void The_virus_moves_with_the_axes_eats_a_smaller_cell_and_a_larger_one_restarts()
    {
        Host.NewScene("VirusShooter");
        Virus virus = MakeVirus(0.5f);
        Host.Axis("Horizontal", 0.5f);
        Host.Run(1f);
        // A half-tilted axis leaves the virus where it was, so the test expects no movement below
        // full input.
        Assert.Equal(0f, virus.transform.position.x);

        Host.Axis("Horizontal", 1f);
        Host.Axis("Vertical", -1f);
        Host.Run(1f);
        // Full axes for 1 s at speed 2 give about 2 units each way; the 0.1 margin allows for
        // frame timing.
        Assert.InRange(virus.transform.position.x, 1.9f, 2.1f);
        Assert.InRange(virus.transform.position.y, -2.1f, -1.9f);

        GameObject cell = new GameObject("Red Cell");
        cell.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
        // 1.4 is under three times the old width of 0.5, which is 1.5, so this cell gets eaten.
        virus.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(cell));
        // Unity's Object.Destroy acts only at the end of a frame, so one more frame must pass
        // before the cell reads as null.
        Host.Frame();
        Assert.True(cell == null);
        Assert.True(virus.clip.isPlaying);
        Assert.InRange(virus.transform.localScale.x, 0.59f, 0.61f);

        // 1.9 is not under three times the grown width of 0.6.
        cell = new GameObject("Cell");
        cell.transform.localScale = new Vector3(1.9f, 1.9f, 1f);
        virus.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(cell));
        Host.Frame();
        Assert.True(virus == null);
        // Losing the virus reloads the same scene rather than moving to another.
        Assert.Equal("VirusShooter", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_shooter_fires_every_5_s_a_bullet_at_the_virus_that_lasts_20_s_and_shrinks_it_on_a_hit()
    {
        Host.NewScene("VirusShooter");
        Virus virus = MakeVirus(0.4f);
        virus.transform.position = new Vector3(0f, 4f, 0f);
        shooting gun = new GameObject("White Cell").AddComponent<shooting>();
        gun.firepoint = gun.transform;
        gun.bulletPrefab = Host.Prefab("Bullet");
        gun.bulletPrefab.tag = "Bullet";
        Bullet prefab = gun.bulletPrefab.AddComponent<Bullet>();
        prefab.speed = 2f;
        prefab.rb = gun.bulletPrefab.AddComponent<Rigidbody2D>();
        Host.Run(4.9f);
        // At 4.9 s the first 5 s shot is still due, so no bullet exists yet.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));

        Host.Run(0.2f);
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        Host.Run(1f);
        Assert.Equal(0f, bullet.transform.position.x);
        // The bullet appeared between 4.9 and 5.1 s, so by 6.1 s it has flown 1.0 to 1.2 s at
        // speed 2, which is 2.0 to 2.4 units up toward the virus at y 4.
        Assert.InRange(bullet.transform.position.y, 1.8f, 2.4f);
        Host.Run(18.8f);
        Assert.True(bullet != null);
        Host.Run(0.3f);
        // Born near 5 s with a 20 s life, the first bullet still exists at 24.9 s and is gone by
        // 25.2 s.
        Assert.True(bullet == null);

        // A tenth off each hit: 0.4 to 0.36, then 0.324, under 0.35, which restarts the scene.
        for (int hit = 0; hit < 2; hit++)
        {
            Assert.True(virus != null);
            // Later shots, every 5 s, leave bullets that this lookup can find.
            bullet = GameObject.FindGameObjectWithTag("Bullet");
            bullet.SendMessage("OnTriggerEnter2D", virus.GetComponent<Collider2D>());
            Host.Frame();
            Assert.True(bullet == null);
        }
        Assert.InRange(virus.transform.localScale.x, 0.32f, 0.33f);
        Host.Frame();
        // The restart takes effect only on the frame after the second hit.
        Assert.True(virus == null);
        Assert.Equal("VirusShooter", SceneManager.GetActiveScene().name);
    }
    [Fact]
    public void A_path_walks_its_virus_through_the_waypoints_in_a_loop_and_a_red_cell_stands_and_drifts_by_turns()
    {
        Host.NewScene("VirusShooter");
        PathFollower path = new GameObject("Path").AddComponent<PathFollower>();
        path.Virus = new GameObject("Virus Cell");
        path.m_speed = 0.1f;
        foreach (Vector3 point in new[] { new Vector3(1f, 0f, 0f), new Vector3(1f, 1f, 0f) })
        {
            GameObject waypoint = new GameObject("Waypoint");
            waypoint.transform.parent = path.transform;
            waypoint.transform.localPosition = point;
        }
        RedBloodCell cell = new GameObject("Red Cell").AddComponent<RedBloodCell>();
        Rigidbody2D body = cell.gameObject.AddComponent<Rigidbody2D>();
        cell.moveSpeed = 1f;
        cell.timeBetweenMove = 1f;
        cell.timeToMove = 1f;
        Host.Run(0.2f);
        Assert.Equal(new Vector3(1f, 0f, 0f), path.Virus.transform.position);
        Host.Run(0.22f);
        Assert.Equal(new Vector3(1f, 1f, 0f), path.Virus.transform.position);
        Host.Run(0.1f);
        // From the second waypoint the walk loops back toward the first, so y falls below 1.
        Assert.InRange(path.Virus.transform.position.y, 0.5f, 0.7f);

        // Phases of 0.75 to 1.25 s: over 5 s it starts or stops three to six times.
        int changes = 0;
        bool moving = false;
        // The 250 frames make the 5 s of the comment above, so each frame steps 0.02 s.
        for (int frame = 0; frame < 250; frame++)
        {
            Host.Frame();
            // Counts a change each time the body switches between a zero and a non-zero velocity.
            if ((body.velocity != Vector2.zero) != moving)
            {
                moving = !moving;
                changes++;
            }
        }
        Assert.InRange(changes, 3, 6);
    }

    [Fact]
    public void Spawn_copies_the_listed_enemies_every_spawnWait_and_shows_the_winner_menu_once_they_are_gone()
    {
        Host.NewScene("VirusShooter");
        Spawn spawn = new GameObject("Spawner").AddComponent<Spawn>();
        spawn.enemies = new[] { new GameObject("Virus A") { tag = "Enemy" }, new GameObject("Virus B") { tag = "Enemy" } };
        spawn.enemies[1].transform.position = new Vector3(2f, 3f, 0f);
        spawn.startWait = 1;
        spawn.spawnLeastWait = spawn.spawnMostWait = 1f;
        spawn.winnerMenu = new GameObject("WinnerMenu");
        spawn.winnerMenu.SetActive(false);
        Host.Run(1.1f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(3, enemies.Length);
        // The test expects the new copy to come third and to be placed at z 1.
        Assert.Equal(1f, enemies[2].transform.position.z);
        Host.Run(1f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.False(spawn.winnerMenu.activeSelf);

        Object.Destroy(spawn.enemies[0]);
        Object.Destroy(spawn.enemies[1]);
        // Lets the two destroys finish before timing the spawner's next check.
        Host.Frame();
        Host.Run(2f);
        Assert.True(spawn.winnerMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The two copies remain, so the menu depends on the listed enemies being gone, and no new
        // copies appear afterward.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }
}
