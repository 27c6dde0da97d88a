/*
 * Moves a maze player steadily in the last WASD direction pressed. Each frame it reads input, then
 * sets the sprite's orientation, then moves. The direction starts at zero, so the player stands
 * still until a key is pressed. Touching a trigger tagged "Anti-Virus" reloads the active scene.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class Movement : MonoBehaviour
{
    private SpriteRenderer m_spriteRenderer;
    private Rigidbody2D m_rigidbody;
    private int m_facing;
    private Vector2 m_direction;
    [SerializeField]
    private float m_speed;


   


    

    // Start is called before the first frame update
    void Start()
    {
        m_spriteRenderer = GetComponent<SpriteRenderer>();
        m_rigidbody = GetComponent<Rigidbody2D>();
        m_facing = 0;
        m_direction = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        CheckInput();

        ChangeDirection();

        Move();
    }

    private void CheckInput()
    {
        // GetKeyDown is true only on the frame of the press, and m_direction keeps its value
        // between presses, so the player keeps moving. If several keys go down in the same frame,
        // A wins over D, D over W, and W over S.
        if (Input.GetKeyDown(KeyCode.A))
        {
            m_facing = 0;
            m_direction = Vector2.left;
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            m_facing = 1;
            m_direction = Vector2.right;
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            m_facing = 2;
            m_direction = Vector2.up;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            m_facing = 3;
            m_direction = Vector2.down;
        }

    }



    /// <summary>
    /// These facing codes differ from the ones AntiVirus uses: here 1 is right and 2 is up. Because
    /// m_facing starts at 0, the sprite is shown flipped to face left before any input.
    /// </summary>
    private void ChangeDirection()
    {
        if (m_facing == 0)
        {
            m_spriteRenderer.flipX = true;
            transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if(m_facing == 1)
        {
            m_spriteRenderer.flipX = false;
            transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if(m_facing == 2)
        {
            m_spriteRenderer.flipX = false;
            transform.eulerAngles = new Vector3(0f, 0f, 90f);
        }
        else
        {
            m_spriteRenderer.flipX = false;
            transform.eulerAngles = new Vector3(0f, 0f, -90f);
        }


    }

    private void Move()
    {
        // The speed comes from the serialized m_speed: with m_speed 5 and a 0.02 s frame, the
        // player moves 0.1 units.
        transform.localPosition += (Vector3)m_direction * m_speed * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Anti-Virus")
        {
            // Loading the scene by its own name restarts the current maze from its saved layout.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }



}
