/*
 * Tests the tower-defense stage, building a new TD_Stage1 scene for each test in the constructor.
 * Build asks the generator for a turret and clicks a node, returning what was placed there, and
 * Wave makes a wave of one enemy kind for the spawner. The facts cover buying and placing turrets,
 * waves walking the path and costing lives, and turret fire that slows and then kills an enemy.
 * They also cover the win after the fifteenth round and the speed toggle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TowerDefenseTests
{
    private readonly TD_Game m_game;
    private readonly Text m_money;
    private readonly Text m_lives;
    private readonly Text m_speed;
    private readonly TD_ShooterGenerator m_generator;
    private readonly TD_Node[] m_nodes = new TD_Node[2];
    private readonly TD_EnemySpawner m_spawner;
    /// <summary>
    /// Field initializers run before the constructor body, so these two prefabs are made before
    /// NewScene, and the constructor then fills them in.
    /// </summary>
    private readonly GameObject m_enemy = Host.Prefab("Enemy");
    private readonly GameObject m_projectile = Host.Prefab("Projectile");

    /// <summary>TD_Stage1's objects: the game with its texts and menus, the camera, a turret of
    /// cost 100 and one of cost 1000, two nodes, and a spawner at the origin whose enemies (2 hp,
    /// 2 units a second, worth 30) walk up to (0, 3) and on to (6, 3).</summary>
    public TowerDefenseTests()
    {
        // xUnit creates a new instance for every test, so each test starts from this newly built
        // scene.
        Host.NewScene("TD_Stage1");
        m_game = new GameObject("Game").AddComponent<TD_Game>();
        m_game.winnerMenu = new GameObject("WinnerMenu");
        m_game.gameOverMenu = new GameObject("GameOverMenu");
        m_game.winnerMenu.SetActive(false);
        m_game.gameOverMenu.SetActive(false);
        m_money = new GameObject("MoneyCount").AddComponent<Text>();
        m_lives = new GameObject("LifeCount").AddComponent<Text>();
        m_speed = new GameObject("SpeedText").AddComponent<Text>();
        Host.Set(m_game, "moneyCount", m_money);
        Host.Set(m_game, "lifeCount", m_lives);
        Host.Set(m_game, "speedText", m_speed);
        Host.Set(m_game, "waveInfoText", new GameObject("WaveInfo").AddComponent<Text>());
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);

        m_projectile.tag = "Bullet";
        m_projectile.AddComponent<CircleCollider2D>();
        TD_Projectile projectile = m_projectile.AddComponent<TD_Projectile>();
        // Damage 1 against the enemy's 2 hp means two hits kill.
        projectile.m_speed = 0.5f;
        projectile.m_damage = 1;
        projectile.m_type = 1;
        List<GameObject> shooters = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            GameObject shooter = Host.Prefab("Shooter");
            shooter.AddComponent<AudioSource>();
            GameObject range = new GameObject("Range");
            range.transform.parent = shooter.transform;
            // The range child starts hidden, and placing a turret is expected to show it.
            range.SetActive(false);
            TD_Shooter turret = shooter.AddComponent<TD_Shooter>();
            Host.Set(turret, "targets", new List<GameObject>());
            Host.Set(turret, "m_bulletPrefab", m_projectile);
            shooters.Add(shooter);
        }
        m_generator = new GameObject("Generator").AddComponent<TD_ShooterGenerator>();
        Host.Set(m_generator, "m_shooterPrefabs", shooters);
        // Costs pair with the prefabs by index: turret 0 costs 100 and turret 1 costs 1000.
        Host.Set(m_generator, "m_prefabCosts", new List<int> { 100, 1000 });
        for (int i = 0; i < 2; i++)
        {
            m_nodes[i] = new GameObject("Node").AddComponent<TD_Node>();
            m_nodes[i].gameObject.AddComponent<SpriteRenderer>();
            m_nodes[i].clip = m_nodes[i].gameObject.AddComponent<AudioSource>();
            m_nodes[i].transform.position = new Vector3(1f + 3f * i, 2f, 0f);
        }

        m_spawner = new GameObject("Spawner").AddComponent<TD_EnemySpawner>();
        Transform path = new GameObject("Path").transform;
        foreach (Vector3 point in new[] { new Vector3(0f, 3f, 0f), new Vector3(6f, 3f, 0f) })
        {
            GameObject waypoint = new GameObject("Waypoint");
            waypoint.transform.parent = path;
            waypoint.transform.position = point;
        }
        m_enemy.tag = "Enemy";
        m_enemy.AddComponent<CircleCollider2D>();
        TD_Enemy enemy = m_enemy.AddComponent<TD_Enemy>();
        Host.Set(enemy, "m_hp", 2);
        Host.Set(enemy, "m_speed", 2);
        Host.Set(enemy, "m_money", 30);
        Host.Set(enemy, "path", path);
        // After this frame the money text is expected to read $650.
        Host.Frame();
    }

    /// <summary>
    /// The timings traced below fit one enemy every 1/rate seconds, for example 5 s apart at rate
    /// 0.2.
    /// </summary>
    private TD_Wave Wave(int count, float rate)
    {
        return new TD_Wave { enemyList = new List<GameObject> { m_enemy }, countList = new List<int> { count }, rate = rate };
    }

    private GameObject Build(int shooter, int node)
    {
        m_generator.generateShooter(shooter);
        m_nodes[node].gameObject.SendMessage("OnMouseDown");
        Host.Frame();
        return m_nodes[node].transform.childCount == 0 ? null : m_nodes[node].transform.GetChild(0).gameObject;
    }

    [Fact]
    public void A_blueprint_follows_the_mouse_and_a_click_on_a_node_builds_it_there_if_the_money_suffices()
    {
        Assert.Equal("$650", m_money.text);
        Host.MoveMouse(new Vector3(300f, 200f, 0f));
        m_generator.generateShooter(0);
        Host.Frame();
        GameObject blueprint = m_generator.getShooter();
        // With the mouse at (300, 200), the blueprint is expected at (3, 2) with z -1.
        Assert.Equal(new Vector3(3f, 2f, -1f), blueprint.transform.position);

        Renderer tile = m_nodes[0].GetComponent<Renderer>();
        m_nodes[0].gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(Color.red, tile.material.color);
        m_nodes[0].gameObject.SendMessage("OnMouseExit");
        Assert.Equal(new Material().color, tile.material.color);

        m_nodes[0].gameObject.SendMessage("OnMouseDown");
        Assert.Null(m_generator.getShooter());
        Transform turret = m_nodes[0].transform.GetChild(0);
        // The built turret becomes the node's child at local (0, 0, -2), with its range shown and
        // a trigger of radius 5.
        Assert.Equal(new Vector3(0f, 0f, -2f), turret.localPosition);
        Assert.True(m_nodes[0].clip.isPlaying);
        GameObject range = turret.GetChild(0).gameObject;
        Assert.True(range.activeSelf);
        CircleCollider2D trigger = turret.GetComponent<CircleCollider2D>();
        Assert.True(trigger.isTrigger);
        Assert.Equal(5f, trigger.radius);

        // Between rounds the range shrinks to nothing; a click with nothing pending hides it.
        Host.Frame();
        Assert.True(blueprint == null);
        // After the frame the blueprint is gone and the money is 650 - 100 = 550.
        Assert.Equal("$550", m_money.text);
        Assert.Equal(0f, trigger.radius);
        m_nodes[0].gameObject.SendMessage("OnMouseDown");
        Assert.False(range.activeSelf);

        // Turret 1 costs 1000, more than the 550 left, so nothing is built, nothing stays pending
        // and the node plays no sound.
        Assert.Null(Build(1, 1));
        Assert.Equal("$550", m_money.text);
        Assert.Null(m_generator.getShooter());
        Assert.False(m_nodes[1].clip.isPlaying);
    }

    [Fact]
    public void A_round_spawns_its_wave_whose_enemies_walk_the_path_and_cost_a_life_at_its_end()
    {
        m_spawner.waves = new[] { Wave(2, 0.2f), Wave(17, 10f) };
        m_game.startRound();
        // At 2 units a second an enemy needs 1.5 s to walk 3 up to (0, 3), then 3 s more to reach
        // (6, 3). At 2 s only the first enemy is out, 0.5 s along the top leg at x = 1.
        Host.Run(2f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Single(enemies);
        // A second startRound while the wave runs leaves round at 1.
        m_game.startRound();
        Assert.Equal(1, m_game.round);
        Assert.InRange(enemies[0].transform.position.x, 0.9f, 1.1f);
        Assert.InRange(enemies[0].transform.position.y, 2.99f, 3.01f);

        // With the first enemy gone and the second not yet spawned, the round still runs.
        Host.Run(2.6f);
        Assert.True(enemies[0] == null);
        // The first enemy reached (6, 3) at 4.5 s and took one of the 20 lives.
        Assert.Equal("19", m_lives.text);
        m_game.startRound();
        Assert.Equal(1, m_game.round);
        Host.Run(0.6f);
        // The second enemy is out by 5.2 s, 5 s after the first at rate 0.2.
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Run(5f);
        // It reaches the end by about 9.5 s, leaving 18 lives and no enemies.
        Assert.Equal("18", m_lives.text);
        Assert.Equal(0, m_game.enemyCount);

        m_game.startRound();
        // Wave 2 sends 17 enemies 0.1 s apart. The last leaves at about 1.6 s and arrives at about
        // 6.1 s, so all 17 get through, leaving 18 - 17 = 1 life and the game not yet over.
        Host.Run(6.5f);
        Assert.Equal(2, m_game.round);
        Assert.Equal("1", m_lives.text);
        Assert.False(m_game.gameOverMenu.activeSelf);

        // Two enemies at the end in one frame take the last life and one more.
        Object.Instantiate(m_enemy, new Vector3(6f, 3f, 0f), Quaternion.identity);
        Object.Instantiate(m_enemy, new Vector3(6f, 3f, 0f), Quaternion.identity);
        Host.Run(0.1f);
        // 1 - 2 = -1 lives show the game-over menu and stop time.
        Assert.Equal("-1", m_lives.text);
        Assert.True(m_game.gameOverMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void A_turret_fires_at_an_enemy_in_range_whose_hits_slow_it_and_at_0_hp_pay_and_remove_it()
    {
        GameObject turret = Build(0, 0);
        m_spawner.waves = new[] { Wave(1, 1f) };
        m_game.startRound();
        // After 1.6 s the enemy is about 0.1 s along the top leg, near (0.2, 3), within the
        // turret's radius 5 of (1, 2).
        Host.Run(1.6f);
        GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
        Assert.Equal(5f, turret.GetComponent<CircleCollider2D>().radius);
        turret.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Host.Frame();
        // The enemy, left of and above the turret, is at an angle between 90 and 180 degrees.
        Assert.InRange(turret.transform.rotation.z, 0.71f, 1f);
        GameObject projectile = GameObject.FindGameObjectWithTag("Bullet");
        Assert.True(turret.GetComponent<AudioSource>().isPlaying);
        Host.Run(0.1f);
        // The Vector2 casts compare x and y only, leaving z out.
        Assert.Equal((Vector2)enemy.transform.position, (Vector2)projectile.transform.position);

        enemy.SendMessage("OnTriggerEnter2D", projectile.GetComponent<Collider2D>());
        projectile.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Host.Frame();
        Assert.True(projectile == null);
        float x = enemy.transform.position.x;
        Host.Run(0.5f);
        // Hit once, the enemy moves about 0.5 in 0.5 s, half its speed of 2.
        Assert.InRange(enemy.transform.position.x - x, 0.45f, 0.55f);
        Host.Run(2.5f);
        x = enemy.transform.position.x;
        Host.Run(0.5f);
        // By 3 s after the hit it is back at 2 units a second, about 1 in 0.5 s.
        Assert.InRange(enemy.transform.position.x - x, 0.95f, 1.05f);

        // A new bullet has been fired, and its hit takes the enemy's last hp.
        projectile = GameObject.FindGameObjectWithTag("Bullet");
        enemy.SendMessage("OnTriggerEnter2D", projectile.GetComponent<Collider2D>());
        Host.Frame();
        Assert.True(enemy == null);
        Host.Frame();
        // 650 - 100 + 30 = 580 once the kill is paid.
        Assert.Equal("$580", m_money.text);
        Assert.True(projectile == null);
        // With the only enemy gone the round ends and the range shrinks to 0.
        Assert.Equal(0f, turret.GetComponent<CircleCollider2D>().radius);
    }

    [Fact]
    public void The_fifteenth_round_won_shows_the_winner_menu_and_ChangeTime_toggles_double_speed()
    {
        m_game.ChangeTime();
        Host.Frame();
        Assert.Equal(">>>", m_speed.text);
        Assert.Equal(2f, Time.timeScale);
        m_game.ChangeTime();
        Host.Frame();
        Assert.Equal(">>", m_speed.text);
        Assert.Equal(1f, Time.timeScale);

        // Only waves[14] is set, and round 14 makes startRound play it, as round 0 played waves[0]
        // in the test before.
        m_spawner.waves = new TD_Wave[15];
        m_spawner.waves[14] = Wave(1, 1f);
        m_game.round = 14;
        m_game.startRound();
        Host.Frame();
        Assert.False(m_game.winnerMenu.activeSelf);
        // The one enemy reaches the end at 4.5 s and costs a life, and the end of the fifteenth
        // round shows the winner menu and stops time.
        Host.Run(4.6f);
        Assert.Equal("19", m_lives.text);
        Assert.True(m_game.winnerMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }
}
