/*
 * Homing projectile that moves toward its assigned target every frame and destroys itself when the
 * target is gone, after two seconds, or on touching an Enemy-tagged collider. Type 2 widens its
 * circle collider just before vanishing.
 */
using UnityEngine;

public class TD_Projectile : MonoBehaviour
{
    public float m_speed;
    public int m_damage;
    public int m_type;
    private GameObject m_target;
    private Rigidbody2D m_rigidbody;
    void Awake()
    {
        m_rigidbody = GetComponent<Rigidbody2D>();
        // Lifetime cap: the projectile is removed two seconds after spawning even if it never hits
        // anything.
        Invoke("DestroySelf", 2f);
    }

    void Update()
    {
        if(m_target != null)
        {
            // Not scaled by Time.deltaTime, so m_speed is the step in world units per frame at
            // normal speed; timeScale applies double speed and a pause.
            transform.position = Vector2.MoveTowards(transform.position, m_target.transform.position, m_speed * Time.timeScale);
        }
        else
        {
            DestroySelf();
        }
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        
        if(collision.tag == "Enemy")
        {
            if (m_type == 2)
            {
                // Type 2 grows its hit circle to radius 0.8 and survives about 0.02 seconds more,
                // so the larger area can overlap other colliders first.
                GetComponent<CircleCollider2D>().radius = 0.8f;
                
                Invoke("DestroySelf", 0.02f);
            }
            else
            {
                DestroySelf();
            }
        }
    }

    public void setTarget(GameObject target)
    {
        m_target = target;
    }

    public int getDamage()
    {
        return m_damage;
    }

    public int getType()
    {
        return m_type;
    }
}
