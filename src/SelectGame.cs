using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fills the major menu from Game; Scene holds the name EnterGame loads.
/// </summary>
public class SelectGame : MonoBehaviour
{
    //Determines what game the player is looking at
    public string Game;

    public AudioSource openSound;
    public GameObject selectMenu;
    public Text GameBox;
    public Text Description;
    public string Scene;

    // Start is called before the first frame update
    void Start()
    {

    }
    
        
        
    

   
    // Update is called once per frame
    void Update()
    {

        
        // Reapplied every frame, so a new Game shows next frame; an unknown value keeps the
        // previous text and Scene.
        if (Game == "CS")
        {
            GameBox.text = "Major in Computer Science?";
            Description.text = "Learn how to hack";
            Scene = "Maze1";
        }
        else if(Game == "Chem")
        {
            GameBox.text = "Major in Chemistry?";
            Description.text = "Learn the effects of drugs";
            Scene = "temp1";
        }
        else if(Game == "Bio")
        {
            GameBox.text = "Major in Biology?";
            Description.text = "Learn how to make viruses";
            Scene = "VirusShooter";
        }
        else if(Game == "Engineering")
        {
            GameBox.text = "Major in Engineering?";
            Description.text = "Learn how to build weapons";
            Scene = "TD_Stage1";
        }
    }

    public void OpenGameMenu()
    {
        openSound.Play();
        // Pauses the hub while the menu is open; CloseGameMenu restores normal speed.
        Time.timeScale = 0f;
        selectMenu.SetActive(true);
    }

    public void CloseGameMenu()
    {
        Time.timeScale = 1f;
        selectMenu.SetActive(false);
    }

    public void EnterGame()
    {
        
        // timeScale is global and survives scene loads, so the pause of the open menu ends here.
        Time.timeScale = 1f;
        SceneManager.LoadScene(Scene);
    }
}
