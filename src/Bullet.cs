/*
 * Fires a projectile at the object named "virus", shrinks that object on a hit, and removes the
 * projectile after its lifetime runs out. Start sets the direction only once, so the bullet flies
 * straight and does not follow later movement.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rb;
    public bool reloading;
    private GameObject thePlayer;
    private float distance;
    private float lifetime = 20;

    private void Start()
    {
        Vector3 bullet = transform.position;
        Vector3 player = GameObject.Find("virus").transform.position;

        distance = Mathf.Sqrt(Mathf.Pow((player.x - bullet.x), 2) + Mathf.Pow((player.y - bullet.y), 2));

        // Normalizing the offset makes the speed the same whatever the distance to the target.
        rb.velocity = new Vector2(player.x - bullet.x, player.y - bullet.y).normalized * speed;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        GameObject gameobject = other.gameObject;
        // Hits on names containing "white" are ignored. A hit on "virus" removes the bullet and
        // shrinks the target by a tenth, so a scale of 2 becomes 1.8.
        if (!gameobject.name.Contains("white"))
        {
            if (gameobject.name.Contains("virus"))
            {
                Destroy(this.gameObject);
                gameobject.transform.localScale -= new Vector3(gameobject.transform.localScale.x * 0.1f, gameobject.transform.localScale.y * 0.1f, 0);
            }
        }
       
    }

    void Update()
    {
        lifetime -= Time.deltaTime;
        if (lifetime < 0)
        {
            Destroy(gameObject);
        }
    }

}
