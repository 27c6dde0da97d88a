/*
 * Holds the current run's stage and player health, starting at 5 HP with time unpaused.
 */
using UnityEngine;

public class Game
{
    public static Game current;
    public Stage stage;
    public int playerHP;

    public Game()
    { 
        stage = new Stage();
        playerHP = 5;
        Time.timeScale = 1;
    }

    public void nextStage()
    {
        stage.Next();
    }
}
