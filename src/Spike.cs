using UnityEngine;
using UnityEngine.SceneManagement;

public class Spike : MonoBehaviour
{
    private PlayerLy player;
    public GameObject spike;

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
            player.Damage(20);
            float posX;
            // posX is the spike's x offset from the player, positive when the spike is to the right
            // and negative otherwise. Knockback pushes away from it.
            if (transform.position.x > player.transform.position.x)
            {
                posX = transform.position.x - player.transform.position.x;
            }
            else{
                posX = -(player.transform.position.x - transform.position.x);
            }


            Vector3 knockbackDir = new Vector3(
            posX,
                player.transform.position.y,
                player.transform.position.z
            );
            // The coroutine runs on this spike, so it stops if the spike is disabled or destroyed.
            StartCoroutine(player.Knockback(0.02f, 350, knockbackDir));
        }
    }
}
