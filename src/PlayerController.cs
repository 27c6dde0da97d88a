/*
 * Drives a side-view character. Update records key presses: Space sets a jump flag, and W while on
 * a door opens the game menu. FixedUpdate reads the axes, checks for ground, sets the horizontal
 * velocity, applies the jump force, flips the sprite, and then clears the jump flag. Entering a
 * trigger tagged "Door" stores that Door, which the W press passes to SelectGame.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private float m_speed = 5.0f;

    public float m_jumpVelocity = 20.0f;
    public float m_fallMultiplier = 2.5f;
    public float lowJumpMultiplier = 2f;

    private Animator m_anim;
    private SpriteRenderer m_spriteRenderer;
    private Rigidbody2D m_rigidbody;

    private Door door;
    private SelectGame selectgame;

    [SerializeField] private Transform[] groundPoints;
    [SerializeField] private float groundRadius;
    [SerializeField] private LayerMask ground;

    [SerializeField] private bool onDoor;

    [SerializeField] private bool onGround;
    [SerializeField] private bool jump;
    [SerializeField] private float jumpForce;

    [SerializeField] private float verticalForce;

    [SerializeField] private bool m_isJumping;

    private bool m_facingRight;
    private bool m_walking;

  
    void Awake()
    {
        m_rigidbody = GetComponent<Rigidbody2D>();
        m_anim = GetComponent<Animator>();
        m_spriteRenderer = GetComponent<SpriteRenderer>();
        // SelectGame must be on the same GameObject, because Controls uses it when W is pressed on
        // a door.
        selectgame = GetComponent<SelectGame>();
    }

    
    void Start()
    {
    }

    
    void Update()
    {
        Controls();

        // This overwrites m_jumpVelocity with the current vertical velocity every frame, so its
        // inspector value of 20 holds only until the first Update.
        m_jumpVelocity = m_rigidbody.velocity.y;

    
    }

    void FixedUpdate()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        // Ground is checked before HandleControls, so the jump test uses this physics step's
        // result.
        onGround = onGroundFunct();
        HandleControls(horizontal, vertical);
        Flip(horizontal);

        // The flag is cleared after every physics step, so a Space press made in the air is
        // dropped rather than saved for landing.
        resetConditions();
    }

    private void Controls()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            jump = true;
        }

        if (Input.GetKeyDown(KeyCode.W) && onDoor == true)
        {
            selectgame.Game = door.getGame();
            selectgame.OpenGameMenu();

            
        }

    }

    private void HandleControls(float horizontal, float vertical)
    {
        // While layer 0 is in a state tagged "Attack", the horizontal velocity and the Speed
        // parameter are left unchanged.
        if (!m_anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
        {
               

            m_rigidbody.velocity = new Vector2(horizontal * m_speed, m_rigidbody.velocity.y);

            m_anim.SetFloat("Speed",Mathf.Abs(horizontal));
        }

        if (onGround && jump)
        {
            onGround = false;
            jump = false;
            m_rigidbody.AddForce(new Vector2(0, jumpForce));
            m_anim.SetBool("Jump", true);
        }

    }

    private void Move()
    {
        float move = Input.GetAxis("Horizontal") * Time.deltaTime * 10f;

        transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
        
        transform.Translate(move, 0, 0);
    }

    public void ChangeDirection()
    {
        m_facingRight = !m_facingRight;
        m_spriteRenderer.flipX = !m_spriteRenderer.flipX;
    }

    private void Jump()
    {
        m_rigidbody.velocity = Vector3.up * m_jumpVelocity;
        m_isJumping = true;
    }

    void Flip(float horizontal)
    {
        // flipX true means the sprite faces right. For example, horizontal 0.6 with flipX false
        // flips the sprite, and horizontal 0 never flips it.
        if ((horizontal < 0 && m_spriteRenderer.flipX) || (horizontal > 0 && !m_spriteRenderer.flipX))
        {
            ChangeDirection();
        }
    }

   private bool onGroundFunct()
    {
        // The body counts as grounded only when its vertical velocity is below 0.1, so it never
        // does while rising. Then any collider on the ground layer within groundRadius of a ground
        // point, other than this object, counts as ground, and as a side effect the "Jump"
        // animator bool is cleared.
        if(m_rigidbody.velocity.y < .1)
        {
            foreach(Transform point in groundPoints)
            {
                Collider2D[] colliders = Physics2D.OverlapCircleAll(point.position, groundRadius, ground);
                for (int i = 0; i < colliders.Length; i++)
                {
                    if(colliders[i].gameObject != gameObject)
                    {
                        m_anim.SetBool("Jump", false);
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private void resetConditions()
    {
        jump = false;
    }

   void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Door")
        {
            onDoor = true;
            door = collision.gameObject.GetComponent<Door>();
        }
            
    }

    /// <summary>
    /// Leaving any trigger, not just a door, clears the stored door.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        onDoor = false;
        door = null;
    }

   void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Floor")
        {
            m_isJumping = false;
        }
    }

}
