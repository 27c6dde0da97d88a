/*
 * Drives the hub scene through one case. A player with PlayerController and SelectGame stands at a
 * door whose Game is "Bio", and the test checks that W opens the major menu only while the player
 * is inside the door's trigger. It then closes and reopens the menu and expects EnterGame to load
 * VirusShooter, remove the player and leave time running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HubTests
{
    [Fact]
    public void W_at_a_door_opens_its_major_menu_and_EnterGame_loads_the_major()
    {
        Host.NewScene("Hub");
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        // groundPoints is named by a string, so a rename of that field in PlayerController shows
        // up only when this test runs.
        Host.Set(player.AddComponent<PlayerController>(), "groundPoints", new[] { player.transform });
        SelectGame select = player.AddComponent<SelectGame>();
        select.selectMenu = new GameObject("SelectMenu");
        // The menu starts hidden, so its activeSelf tells whether W opened it.
        select.selectMenu.SetActive(false);
        select.GameBox = new GameObject("GameBox").AddComponent<Text>();
        select.Description = new GameObject("Description").AddComponent<Text>();
        select.openSound = new GameObject("OpenSound").AddComponent<AudioSource>();
        GameObject door = new GameObject("Door") { tag = "Door" };
        door.AddComponent<Door>().Game = "Bio";
        Collider2D doorTrigger = door.AddComponent<CircleCollider2D>();
        Host.Frame();

        // Leaving the door's trigger leaves the door: W opens nothing.
        player.SendMessage("OnTriggerEnter2D", doorTrigger);
        player.SendMessage("OnTriggerExit2D", doorTrigger);
        Host.Press(KeyCode.W);
        Host.Frame();
        Assert.False(select.selectMenu.activeSelf);
        Assert.False(select.openSound.isPlaying);

        player.SendMessage("OnTriggerEnter2D", doorTrigger);
        Host.Press(KeyCode.W);
        Host.Frame();
        Host.Frame();
        Assert.True(select.selectMenu.activeSelf);
        Assert.True(select.openSound.isPlaying);
        Assert.Equal("Major in Biology?", select.GameBox.text);
        // An open menu stops time, and CloseGameMenu must set timeScale back to 1.
        Assert.Equal(0f, Time.timeScale);

        select.CloseGameMenu();
        Assert.False(select.selectMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Entered from the open menu, the major starts with time running.
        select.OpenGameMenu();
        select.EnterGame();
        Host.Frame();
        Assert.Equal("VirusShooter", SceneManager.GetActiveScene().name);
        // True through the stub's == once the player is destroyed, because the load removes the
        // hub's objects at the end of the frame.
        Assert.True(player == null);
        Assert.Equal(1f, Time.timeScale);
    }
}
