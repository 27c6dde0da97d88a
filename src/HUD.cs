using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    public Image HeathUI;
    public Sprite[] HealthSprite;

    public PlayerLy player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLy>();
    }

    // Update is called once per frame
    void Update()
    {
        // With curHealth 100 the index is 100/20 - 1 = 4. Max keeps low health at index 0.
        HeathUI.sprite = HealthSprite[Mathf.Max(0, Mathf.RoundToInt(player.curHealth/20)-1)];
    }
}
