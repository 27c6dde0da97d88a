using UnityEngine;

public class DoorChangeLevel : MonoBehaviour
{
    public GameObject winnerMenu, hud;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log("Enter Quit");
            // A timeScale of 0 freezes time-scaled motion while the winner menu shows, and the HUD
            // is hidden.
            Time.timeScale = 0;
            winnerMenu.SetActive(true);
            hud.SetActive(false);
        }
    }
}
