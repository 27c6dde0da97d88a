using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalFunct : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeScene(string scene)
    {
        SceneManager.LoadScene(scene);
        // Resets timeScale so a scene loaded from a paused menu does not start frozen.
        Time.timeScale = 1f;
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void PlaySound(AudioSource clip)
    {
        clip.Play();
    }
}
