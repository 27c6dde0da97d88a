/*
 * Watches bitContainer, and when it has no children left, either loads the next maze or, at stage
 * 3, freezes time and shows the win panel. m_lives is set to 3 only in the scene named "Maze1".
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PacGame : MonoBehaviour
{
    private int m_lives;
    public Transform bitContainer;

    [SerializeField]
    private int stageLevel;
    [SerializeField]
    private GameObject gameWin;

    // Start is called before the first frame update
    void Start()
    {
        if(SceneManager.GetActiveScene().name == "Maze1")
        {
            m_lives = 3;
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        if (bitContainer.childCount == 0)
        {
            if (stageLevel != 3)
            {
                ChangeStage();
                
            }
            else
            {
                Time.timeScale = 0f;
                gameWin.SetActive(true);
            }
        }
        

      

    }

    private void ChangeStage()
    {
        stageLevel = stageLevel + 1;
        // The scene name is built from the raised level: a stageLevel of 2 becomes 3 and loads
        // "Maze3".
        SceneManager.LoadScene("Maze" + stageLevel);
    }

 
    

   

  
}
