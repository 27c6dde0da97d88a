using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Platformer player: walks with the Horizontal axis, jumps with Space while grounded, and restarts
/// the scene when spikes and pencils have taken all its health.
/// </summary>
public class PlayerLy : MonoBehaviour
{
    public int curHealth;
    public int maxHealth = 100;

    // GroundCheck sets and clears this.
    public bool grounded;

    [SerializeField]
    private float m_speed = 5f;
    [SerializeField]
    private float m_jumpVelocity = 10f;

    private Rigidbody2D m_rigidbody;
    private bool m_knockedBack;

    // Start is called before the first frame update
    void Start()
    {
        m_rigidbody = GetComponent<Rigidbody2D>();
        curHealth = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // Walking is held off while a knockback pushes the player.
        if (!m_knockedBack)
        {
            m_rigidbody.velocity = new Vector2(Input.GetAxis("Horizontal") * m_speed, m_rigidbody.velocity.y);
        }

        if (Input.GetKeyDown(KeyCode.Space) && grounded)
        {
            m_rigidbody.velocity = new Vector2(m_rigidbody.velocity.x, m_jumpVelocity);
        }
    }

    public void Damage(int dmg)
    {
        curHealth -= dmg;
        if (curHealth <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// Pushes the player every frame for knockDur seconds: along x by the negated x of
    /// knockbackDir, and up by knockbackPwr.
    /// </summary>
    public IEnumerator Knockback(float knockDur, float knockbackPwr, Vector3 knockbackDir)
    {
        float timer = 0;
        m_knockedBack = true;
        while (timer < knockDur)
        {
            timer += Time.deltaTime;
            m_rigidbody.AddForce(new Vector2(-knockbackDir.x * knockbackPwr, knockbackPwr));
            yield return null;
        }
        m_knockedBack = false;
    }
}
