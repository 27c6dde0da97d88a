using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLyGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Switches to the Platformer scene as soon as this object starts.
        SceneManager.LoadScene("Platformer");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
