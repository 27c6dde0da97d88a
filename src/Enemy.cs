using UnityEngine;

/// <summary>
/// Platformer enemy that patrols left and right; its behaviour comes from the current
/// AIController state, starting idle.
/// </summary>
public class Enemy : MonoBehaviour
{
    public Animator anim;

    [SerializeField]
    private float m_speed = 2f;

    private AIController currentState;
    private SpriteRenderer m_spriteRenderer;
    private bool m_facingRight = true;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        m_spriteRenderer = GetComponent<SpriteRenderer>();
        ChangeState(new IdleState());
    }

    // Update is called once per frame
    void Update()
    {
        currentState.Execute();
    }

    public void ChangeState(AIController newState)
    {
        if (currentState != null)
        {
            currentState.Exit();
        }
        currentState = newState;
        currentState.Enter(this);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        currentState.OnTriggerEnter(other);
    }

    public void Move()
    {
        anim.SetFloat("Speed", 1f);
        transform.Translate((m_facingRight ? Vector2.right : Vector2.left) * m_speed * Time.deltaTime);
    }

    public void ChangeDirection()
    {
        m_facingRight = !m_facingRight;
        m_spriteRenderer.flipX = !m_spriteRenderer.flipX;
    }
}
