/*
 * Tests the maze game. MakePlayer builds a Movement player with speed 3, and MakeGame builds a
 * PacGame whose bits sit under one container and share one sound. The facts check that the player
 * moves only once a key is pressed and that collecting the last bit loads the next maze. They also
 * check that the third maze with no bits left shows gameWin and stops time, and that a chaser
 * turns on ChangeDirection and reloads the maze when touched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MazeTests
{
    private static Movement MakePlayer()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>();
        Movement movement = player.AddComponent<Movement>();
        Host.Set(movement, "m_speed", 3f);
        return movement;
    }

    /// <summary>
    /// Every bit shares one AudioSource, so the clip of a destroyed bit can still be checked for
    /// playing.
    /// </summary>
    private static PacGame MakeGame(int stageLevel, int bits)
    {
        PacGame game = new GameObject("PacGame").AddComponent<PacGame>();
        Host.Set(game, "stageLevel", stageLevel);
        game.bitContainer = new GameObject("Bits").transform;
        AudioSource sound = new GameObject("BitSound").AddComponent<AudioSource>();
        for (int i = 0; i < bits; i++)
        {
            Bit bit = new GameObject("Bit").AddComponent<Bit>();
            bit.transform.parent = game.bitContainer;
            bit.clip = sound;
        }
        return game;
    }

    [Fact]
    public void The_player_moves_from_a_key_on_and_collecting_the_last_bit_loads_the_next_maze()
    {
        Host.NewScene("Maze1");
        Movement player = MakePlayer();
        Collider2D body = player.GetComponent<Collider2D>();
        PacGame game = MakeGame(1, 2);
        // With no key pressed, the player is expected to stay at the origin.
        Host.Run(0.5f);
        Assert.Equal(new Vector3(0f, 0f, 0f), player.transform.position);

        Host.Press(KeyCode.D);
        // At m_speed 3, one second after D puts the player near x = 3 × 1 = 3.
        Host.Run(1f);
        Assert.InRange(player.transform.position.x, 2.9f, 3.1f);
        Host.Press(KeyCode.W);
        // W turns the player up, so y reaches about 3 while x stays near 3; the new key replaces
        // the direction instead of adding to it.
        Host.Run(1f);
        Assert.InRange(player.transform.position.y, 2.9f, 3.1f);
        Assert.InRange(player.transform.position.x, 2.9f, 3.1f);

        Bit bit = game.bitContainer.GetChild(0).GetComponent<Bit>();
        bit.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Frame();
        // The destroyed bit compares equal to null through the stub's ==, while its shared clip is
        // expected to be playing.
        Assert.True(bit == null);
        Assert.True(bit.clip.isPlaying);
        Host.Frame();
        // One bit is still left, so the scene stays Maze1.
        Assert.Equal("Maze1", SceneManager.GetActiveScene().name);

        // The collected bit is gone from the container, so child 0 is now the last bit.
        game.bitContainer.GetChild(0).gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Frame();
        Host.Frame();
        // Collecting the last bit at stage 1 is expected to load Maze2 and remove the player.
        Assert.Equal("Maze2", SceneManager.GetActiveScene().name);
        Assert.True(player == null);
    }

    [Fact]
    public void No_bit_left_in_the_third_maze_shows_gameWin_and_freezes_time()
    {
        Host.NewScene("Maze3");
        PacGame game = MakeGame(3, 0);
        GameObject gameWin = new GameObject("GameWin");
        gameWin.SetActive(false);
        Host.Set(game, "gameWin", gameWin);
        Host.Frame();
        Assert.True(gameWin.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Maze3", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_chaser_moves_left_turns_up_on_ChangeDirection_and_touching_it_reloads_the_maze()
    {
        Host.NewScene("Maze2");
        Movement player = MakePlayer();
        GameObject chaser = new GameObject("AntiVirus") { tag = "Anti-Virus" };
        Collider2D chaserBody = chaser.AddComponent<CircleCollider2D>();
        GameObject sprite = new GameObject("Sprite");
        sprite.transform.parent = chaser.transform;
        sprite.AddComponent<SpriteRenderer>();
        AntiVirus antiVirus = chaser.AddComponent<AntiVirus>();
        Host.Set(antiVirus, "spriteObj", sprite);
        Host.Run(1f);
        // With no input the chaser is expected to walk about 2 units left in one second, with
        // flipX set on its sprite.
        Assert.InRange(chaser.transform.position.x, -2.1f, -1.9f);
        Assert.True(sprite.GetComponent<SpriteRenderer>().flipX);

        // m_facing is set to 1 first, and ChangeDirection is then expected to send the chaser
        // about 2 up while x stays at -2.
        antiVirus.m_facing = 1;
        antiVirus.ChangeDirection();
        Host.Run(1f);
        Assert.InRange(chaser.transform.position.y, 1.9f, 2.1f);
        Assert.InRange(chaser.transform.position.x, -2.1f, -1.9f);

        player.gameObject.SendMessage("OnTriggerEnter2D", chaserBody);
        Host.Frame();
        // Touching the chaser reloads the same maze, so the name stays Maze2 and the chaser is
        // gone.
        Assert.Equal("Maze2", SceneManager.GetActiveScene().name);
        Assert.True(chaser == null);
    }
}
