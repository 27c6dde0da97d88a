/*
 * Tests the platformer's scripts. MakePlayer builds a PlayerLy with a body, a collider and a
 * GroundCheck child as its feet, and Make puts one component of a given type on a new object at
 * (x, 0). The facts cover walking, and jumping only once grounded, and health lost to spikes and
 * pencils as shown on the HUD. They also cover a canon firing at a player in range, the level door
 * with a following camera, and an enemy that idles, patrols and turns at an edge.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlatformerTests
{
    /// <summary>
    /// The GroundCheck child sits 0.6 below the player's centre, and PlayerLy is added last, after
    /// the body, the collider and the feet.
    /// </summary>
    private static PlayerLy MakePlayer(float x)
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(x, 0f, 0f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        GameObject feet = new GameObject("GroundCheck");
        feet.transform.parent = player.transform;
        feet.transform.localPosition = new Vector3(0f, -0.6f, 0f);
        feet.AddComponent<GroundCheck>();
        return player.AddComponent<PlayerLy>();
    }

    private static T Make<T>(string name, float x, string tag = "Untagged") where T : Component, new()
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, 0f, 0f);
        return obj.AddComponent<T>();
    }

    [Fact]
    public void The_player_walks_and_jumps_only_once_GroundCheck_has_grounded_it()
    {
        Host.NewScene("Platformer");
        PlayerLy player = MakePlayer(0f);
        GameObject floor = Make<CircleCollider2D>("Floor", 0f).gameObject;
        // A circle of radius 99.5 centred at y = -100 has its top at -0.5, so feet at -0.6 are
        // just inside it.
        floor.transform.position = new Vector3(0f, -100f, 0f);
        floor.GetComponent<CircleCollider2D>().radius = 99.5f;
        Host.Axis("Horizontal", 1f);
        Host.Run(1f);
        // A full Horizontal axis for one second is expected to move the player about 5.
        Assert.InRange(player.transform.position.x, 4.8f, 5.2f);

        Host.Axis("Horizontal", 0f);
        Host.Press(KeyCode.Space);
        Host.Run(0.1f);
        // Space before any ground contact must not lift the player, so y stays exactly 0.
        Assert.Equal(0f, player.transform.position.y);

        GameObject feet = player.transform.GetChild(0).gameObject;
        feet.SendMessage("OnCollisionStay2D", new Collision2D(floor));
        Host.Press(KeyCode.Space);
        Host.Run(0.1f);
        // Once GroundCheck has touched the floor, the same jump lifts the player above 0.5 within
        // 0.1 s.
        Assert.True(player.transform.position.y > 0.5f);

        feet.SendMessage("OnCollisionExit2D", new Collision2D(floor));
        Assert.False(player.grounded);

        // A wall touched in the air, well above the floor, grounds nothing.
        GameObject wall = Make<CircleCollider2D>("Wall", 1f).gameObject;
        // The wall is centred at the player's height, so its contact is beside the feet and not
        // under them.
        wall.transform.position = new Vector3(1f, player.transform.position.y, 0f);
        feet.SendMessage("OnCollisionStay2D", new Collision2D(wall));
        Assert.False(player.grounded);
    }

    [Fact]
    public void Spikes_and_pencils_take_health_that_the_HUD_shows_and_none_left_reloads_the_scene()
    {
        Host.NewScene("Platformer");
        PlayerLy player = MakePlayer(2f);
        Collider2D body = player.GetComponent<Collider2D>();
        Spike spike = Make<Spike>("Spike", 3f);
        HUD hud = Make<HUD>("HUD", 0f);
        hud.HeathUI = hud.gameObject.AddComponent<Image>();
        // Five sprites: full health shows the last one, and 80 health shows index 3.
        hud.HealthSprite = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        GameObject pencil = new GameObject("Pencil");
        pencil.AddComponent<PencilTrigged>().gameobject = pencil;
        Host.Frame();
        Assert.Same(hud.HealthSprite[4], hud.HeathUI.sprite);

        // The spike, to the player's right, knocks the player left.
        spike.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Run(0.1f);
        Assert.Equal(80, player.curHealth);
        // Starting at x = 2, the player must end left of 1.9 within 0.1 s.
        Assert.True(player.transform.position.x < 1.9f);
        Assert.Same(hud.HealthSprite[3], hud.HeathUI.sprite);

        pencil.SendMessage("OnTriggerEnter2D", body);
        Host.Frame();
        Assert.Equal(70, player.curHealth);
        // The pencil is expected to destroy itself on hitting the player.
        Assert.True(pencil == null);

        spike.gameObject.SendMessage("OnTriggerEnter2D", body);
        spike.gameObject.SendMessage("OnTriggerEnter2D", body);
        spike.gameObject.SendMessage("OnTriggerEnter2D", body);
        // From 70, three more spike hits must leave the player alive, and the fourth must end the
        // run and reload Platformer.
        Host.Frame();
        Assert.True(player != null);
        spike.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Frame();
        Assert.Equal("Platformer", SceneManager.GetActiveScene().name);
        Assert.True(player == null);
    }

    [Fact]
    public void A_ready_canon_fires_a_pencil_from_the_side_nearer_a_player_in_range()
    {
        Host.NewScene("Platformer");
        PlayerLy player = MakePlayer(-12f);
        Canon canon = Make<Canon>("Canon", 0f);
        canon.canon = canon.gameObject;
        canon.gameObject.AddComponent<Animator>().Play("turret_ready");
        // Side -1 and then 1 put shoot point 0 at local x = -1 and point 1 at x = 1, so a shot
        // becomes child 2.
        for (int side = -1; side <= 1; side += 2)
        {
            GameObject point = new GameObject("ShootPoint");
            point.transform.parent = canon.transform;
            point.transform.localPosition = new Vector3(side, 0f, 0f);
        }
        canon.pencil = Host.Prefab("Pencil");
        canon.pencil.AddComponent<Rigidbody2D>();

        // Beyond the Range of 10 nothing fires.
        Host.Run(1.1f);
        Assert.Equal(2, canon.transform.childCount);

        player.transform.position = new Vector3(8f, 0f, 0f);
        Host.Run(1f);
        // At x = 8 the player is within 10 of the canon, and the pencil is created under the canon
        // as its third child.
        Assert.Equal(3, canon.transform.childCount);
        Transform shot = canon.transform.GetChild(2);
        // A velocity x of +15 and a position past x = 1 show that the pencil left from the right
        // shoot point, toward the player.
        Assert.Equal(15f, shot.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(shot.position.x > 1f);
    }

    [Fact]
    public void The_level_door_shows_the_winner_menu_and_the_camera_follows_the_player()
    {
        Host.NewScene("Platformer");
        PlayerLy player = MakePlayer(6f);
        DoorChangeLevel door = Make<DoorChangeLevel>("Door", 6f);
        door.winnerMenu = new GameObject("WinnerMenu");
        door.winnerMenu.SetActive(false);
        door.hud = new GameObject("HUD");
        CameraFollowLy follow = Make<CameraFollowLy>("Main Camera", 0f);
        follow.transform.position = new Vector3(0f, 0f, -10f);
        follow.smoothTimeX = 0.5f;
        Host.Run(0.5f);
        float x = follow.transform.position.x;
        // With smoothTimeX 0.5, the camera is expected between 1 and 6 after half a second, then
        // nearer 6 without passing it, with z kept at -10.
        Assert.InRange(x, 1f, 6f);
        Host.Run(0.5f);
        Assert.InRange(follow.transform.position.x, x, 6f);
        Assert.Equal(-10f, follow.transform.position.z);

        door.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        // No frame runs here, so the door's trigger must stop time and swap the menus at once.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(door.winnerMenu.activeSelf);
        Assert.False(door.hud.activeSelf);
    }

    [Fact]
    public void The_enemy_idles_patrols_turns_at_an_edge_and_idles_again()
    {
        Host.NewScene("Platformer");
        Enemy enemy = Make<Enemy>("Enemy", 0f);
        enemy.gameObject.AddComponent<Animator>();
        SpriteRenderer sprite = enemy.gameObject.AddComponent<SpriteRenderer>();
        Collider2D edge = Make<CircleCollider2D>("Edge", 3f, "Edge");
        Host.Run(2.9f);
        // For 2.9 s the enemy stays idle at x = 0.
        Assert.Equal(0f, enemy.transform.position.x);

        Host.Run(1f);
        float x = enemy.transform.position.x;
        // Within the next second it sets off to the right and passes x = 1.
        Assert.True(x > 1f);

        enemy.gameObject.SendMessage("OnTriggerEnter2D", edge);
        Host.Run(1f);
        Assert.True(enemy.transform.position.x < x);
        // After the edge trigger it walks back left with its sprite flipped.
        Assert.True(sprite.flipX);

        // Seven seconds after it set off it stands idle again.
        Host.Run(5.5f);
        x = enemy.transform.position.x;
        Host.Run(1f);
        Assert.Equal(x, enemy.transform.position.x);
    }
}
