using UnityEngine;

public class PencilTrigged : MonoBehaviour
{
    public GameObject gameobject;
    public PlayerLy player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLy>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            player.Damage(10);
        }
        // Destroyed on any trigger contact, not only with the player, so it stops at the first
        // trigger it meets.
        Destroy(gameobject);
    }
}
