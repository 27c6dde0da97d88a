/*
 * Tests the menu scripts. CutsceneController is given a two-line text file and must type it one
 * character at a time, with a click completing the current line. PausedMenu must toggle its pause
 * UI and time on Escape or Resume, and restart, return to the title and quit. GlobalFunct must
 * play a sound, quit, and change scene with time running, and LoadLyGame must load the platformer.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void The_cutscene_types_its_file_a_character_at_a_time_and_a_click_completes_the_line()
    {
        // The cutscene gets only a file name, so the text is written under Assets/Resources
        // relative to the working directory.
        Directory.CreateDirectory("Assets/Resources");
        File.WriteAllText("Assets/Resources/TestCutscene.txt", "Hi!\nBy\n");
        Host.NewScene("Cutscene");
        CutsceneController cutscene = new GameObject("Cutscene").AddComponent<CutsceneController>();
        Text text = new GameObject("Text").AddComponent<Text>();
        Host.Set(cutscene, "cutsceneText", text);
        Host.Set(cutscene, "fileName", "TestCutscene.txt");
        Host.Frame();
        // The first frame shows one character and 0.1 s later there are two, so one character
        // appears every 0.1 s.
        Assert.Equal("H", text.text);
        Host.Run(0.1f);
        Assert.Equal("Hi", text.text);

        // "!" at 0.2 s, then 0.1 s and a second's pause, where a click adds nothing, before the
        // next line.
        Host.Run(0.2f);
        Host.Click();
        Host.Frame();
        Assert.Equal("Hi!", text.text);
        Host.Run(1.02f);
        Assert.Equal("B", text.text);
        // A click in the middle of a line shows "By" at once, and 0.2 s later nothing is added
        // after the last line.
        Host.Click();
        Host.Frame();
        Assert.Equal("By", text.text);
        Host.Run(0.2f);
        Assert.Equal("By", text.text);
        File.Delete("Assets/Resources/TestCutscene.txt");
    }

    [Fact]
    public void Escape_pauses_and_Escape_or_Resume_resumes_and_the_buttons_restart_return_and_quit()
    {
        Host.NewScene("Maze1");
        PausedMenu menu = new GameObject("Menu").AddComponent<PausedMenu>();
        menu.PauseUI = new GameObject("PauseUI");
        Host.Frame();
        Assert.False(menu.PauseUI.activeSelf);
        // Pass 0 closes the menu with Escape and pass 1 with Resume, each from the paused state.
        for (int resume = 0; resume < 2; resume++)
        {
            Host.Press(KeyCode.Escape);
            Host.Frame();
            Assert.True(menu.PauseUI.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            if (resume == 0)
            {
                Host.Press(KeyCode.Escape);
            }
            else
            {
                menu.Resume();
            }
            Host.Frame();
            Assert.False(menu.PauseUI.activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }

        menu.Quit();
        Assert.True(Host.quitCalled);
        menu.Restart();
        Host.Frame();
        Assert.Equal("Maze1", SceneManager.GetActiveScene().name);
        Assert.True(menu == null);
        // Although the menu is destroyed, ReturnToTitle still changes the scene name at once,
        // because the stub's LoadScene sets the name without waiting for a frame.
        menu.ReturnToTitle();
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GlobalFunct_plays_quits_and_changes_scene_with_time_running_and_LoadLyGame_loads_the_platformer()
    {
        Host.NewScene("TitleScene");
        GlobalFunct global = new GameObject("Global").AddComponent<GlobalFunct>();
        AudioSource click = global.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        global.PlaySound(click);
        Assert.True(click.isPlaying);
        global.QuitGame();
        Assert.True(Host.quitCalled);

        // Time is stopped first, so the check after ChangeScene shows that the change sets
        // timeScale back to 1.
        Time.timeScale = 0f;
        global.ChangeScene("Hub");
        Host.Frame();
        Assert.Equal("Hub", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(global == null);

        // A new LoadLyGame in the Hub scene is expected to load the platformer within one frame.
        new GameObject("Loader").AddComponent<LoadLyGame>();
        Host.Frame();
        Assert.Equal("Platformer", SceneManager.GetActiveScene().name);
    }
}
