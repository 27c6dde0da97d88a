/*
 * Moves an enemy at a constant 2 units per second in one of four directions, chosen by the value
 * in m_facing. Start caches the sprite on the child object and the body, sets the facing to 0
 * (left), applies that direction, and then turns off collisions with every object tagged
 * "Anti-Virus". Because m_facing and ChangeDirection are both public, other code can set a new
 * facing and then call ChangeDirection.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class AntiVirus : MonoBehaviour
{
    [SerializeField]
    private GameObject spriteObj;
    private SpriteRenderer m_spriteRenderer;
    private Rigidbody2D m_rigidbody;
    private float m_speed;
    public int m_facing;
    private Vector2 m_direction;
     [SerializeField]
     private List<CircleCollider2D> directionColliders;
    private GameObject[] antiVirusList;

    // Start is called before the first frame update
    void Start()
    {
        m_spriteRenderer = spriteObj.GetComponent<SpriteRenderer>();
        m_rigidbody = GetComponent<Rigidbody2D>();
        m_facing = 0;
        m_speed = 2f;
        ChangeDirection();
        // The tag lookup runs once in Start, so only the anti-virus objects that exist at that
        // moment are added to the ignore list.
        antiVirusList = GameObject.FindGameObjectsWithTag("Anti-Virus");
        foreach (GameObject antiVirus in antiVirusList)
        {
            Physics2D.IgnoreCollision(GetComponent<CircleCollider2D>(), antiVirus.GetComponent<CircleCollider2D>());
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void Move()
    {
        // The transform is moved directly rather than through m_rigidbody, and the step is scaled
        // by frame time: at 0.02 s per frame, a speed of 2 moves 0.04 units.
        transform.localPosition += (Vector3)m_direction * m_speed * Time.deltaTime;
    }

    public void ChangeDirection()
    {
        // Facing 0 is left, 1 is up, 2 is right, and any other value is down. Left flips the
        // sprite with no rotation, while up and down rotate only the child sprite by ±90°, so the
        // root's movement is unaffected.
        if (m_facing == 0)
        {
            m_spriteRenderer.flipX = true;
            m_direction = Vector2.left;
            spriteObj.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if(m_facing == 1)
        {
            m_spriteRenderer.flipX = false;
            m_direction = Vector2.up;
            spriteObj.transform.eulerAngles = new Vector3(0f, 0f, 90f);
        }
        else if(m_facing == 2)
        {
            m_spriteRenderer.flipX = false;
            m_direction = Vector2.right;
            spriteObj.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else
        {
            m_spriteRenderer.flipX = false;
            m_direction = Vector2.down;
            spriteObj.transform.eulerAngles = new Vector3(0f, 0f, -90f);
        }


    }




    
}
