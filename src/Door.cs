using UnityEngine;

/// <summary>
/// Holds a Game string for other code to read through getGame.
/// </summary>
public class Door : MonoBehaviour
{
    public string Game;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public string getGame()
    {
        return Game;
    }
}
