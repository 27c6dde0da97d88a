/*
 * Walks an enemy through the child tiles of path in order, using MoveTowards. At the last tile it
 * lowers TD_Game's enemy count, costs a life, and destroys itself. A bullet trigger lowers hp, and
 * a projectile of type 1 halves the speed for 3 seconds. When hp reaches zero or less, the enemy
 * pays m_money and is removed from the count.
 */
using UnityEngine;

public class TD_Enemy : MonoBehaviour
{
    private Rigidbody2D m_rigidbody;
    private float invul_timer;
    private float m_slowTimer;
    private bool m_slowed;

    [SerializeField]
    private GameObject m_nextEnemy;
    [SerializeField]
    private int m_hp;
    [SerializeField]
    private int m_speed;
    private int m_origSpeed;
    [SerializeField]
    private int m_money;

    [SerializeField]
    private Transform path;
    
    [SerializeField]
    private Transform currentTile;
    [SerializeField]
    private int index;
    private float m_invul = 0.1f;
    private float m_slowDelay = 3.0f;

    

    // Start is called before the first frame update
    void Start()
    {
        // The slow timer starts at the full delay, so the enemy begins unslowed.
        m_slowTimer = m_slowDelay;
        m_origSpeed = m_speed;
        m_slowed = false;

        m_rigidbody = GetComponent<Rigidbody2D>();
        index = 0;
        currentTile = path.GetChild(index);
    }

    // Update is called once per frame
    void Update()
    {
        m_slowTimer += Time.deltaTime;
        // m_invul counts the seconds since the last hit. A bullet counts only when m_invul has
        // reached invul_timer.
        m_invul += Time.deltaTime;
        if(m_slowTimer >= m_slowDelay)
        {
            m_slowed = false;
        }
        Slowed();
        

        // Exact position equality works here because MoveTowards lands exactly on the target once
        // the step is longer than the remaining distance.
        if (transform.position == currentTile.transform.position && index < path.childCount -1)
        {
            index++;
            currentTile = path.GetChild(index);
        }

        if(transform.position == path.GetChild(path.childCount-1).position)
        {
            TD_Game.instance.decreaseEnemyCount();
            // Destroy takes effect after this Update ends, so MoveToNextTile and Death still run
            // this frame.
            Destroy(gameObject);
            TD_Game.instance.LoseLife();
        }
        MoveToNextTile();
        Death();
    }

    private void MoveToNextTile()
    {
        transform.position = Vector2.MoveTowards(transform.position, currentTile.position, m_speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Bullet" && m_invul >= invul_timer)
        {
            m_hp -= collision.gameObject.GetComponent<TD_Projectile>().getDamage();

            if(collision.gameObject.GetComponent<TD_Projectile>().getType() == 1)
            {
                m_slowTimer = 0.0f;
                m_slowed = true;
            }

            m_invul = 0.0f;
        }
    }

    private void Slowed()
    {
        if (m_slowed)
        {
            // This uses integer division: a speed of 5 slows to 2, and a speed of 1 slows to 0,
            // which stops the enemy while slowed.
            m_speed = m_origSpeed/2;
        } else
        {
            m_speed = m_origSpeed;
        }

    }

    private void Death()
    {
        if(m_hp <= 0)
        {
            TD_Game.instance.decreaseEnemyCount();
            TD_Game.instance.EarnMoney(m_money);
            Destroy(gameObject);
        }
    }
}
