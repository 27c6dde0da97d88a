using System.Collections.Generic;
using UnityEngine;

public class TD_Shooter : MonoBehaviour
{
    public AudioSource clip;
    [SerializeField]
    private float m_fireRate = 1.0f;
    private float m_timer;

    private Rigidbody2D m_rigidbody;

    [SerializeField]
    private GameObject m_bulletPrefab;
    [SerializeField]
    private List<GameObject> targets;
    [SerializeField]
    private GameObject currentTarget;

    private GameObject m_range;

    void Awake()
    {
        m_timer = 0.0f;
        
        m_rigidbody = GetComponent<Rigidbody2D>();

        // Get the range that is attached to the prefab
        m_range = transform.GetChild(0).gameObject;
        // Replaces any inspector-assigned source with the AudioSource on this object.
        clip = GetComponent<AudioSource>();
    }

    void Start()
    {
        m_timer = 0.0f;
    }

    void Update()
    {
        // Guards targets[0] in UpdateTarget against an empty list.
        if(targets.Count != 0)
        {
            UpdateTarget();
        }

        // The timer keeps running with no target. With m_fireRate 1 and 3 idle seconds, the first
        // frame with a target fires at once.
        m_timer += Time.deltaTime;

        if(currentTarget != null)
        {
            FaceTarget();
            // Fires the projectile after a delay
            // Fire is called after m_fireRate seconds
            if(m_timer > m_fireRate)
            {
                Fire();
                // Reset to zero rather than subtracting m_fireRate, so leftover time is dropped
                // and shots are at least m_fireRate apart.
                m_timer = 0.0f;
            }
        }
        
    }

    // Rotates the tower to face the current target
    void FaceTarget()
    {
        Vector3 direction = (currentTarget.transform.position - transform.position);
        // Atan2 gives the angle from the +x axis, so the tower's local x axis ends up pointing at
        // the target.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    // Generate a projectile
    void Fire()
    {
        GameObject bullet = Instantiate(m_bulletPrefab, transform.position, transform.rotation);
        clip.Play();
        bullet.GetComponent<TD_Projectile>().setTarget(currentTarget);
    }

    // When a enemy enters the range trigger
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            targets.Add(collision.gameObject);
        }
    }

    // Removes the enemy from the range trigger
    void OnTriggerExit2D(Collider2D collision)
    {
        // Clearing currentTarget lets the next Update pick the new first entry.
        if (targets.Contains(collision.gameObject)) { targets.Remove(collision.gameObject); }
        if(currentTarget == collision.gameObject)
        {
            currentTarget = null;
        }
    }

    // Updates the tower to shoot the enemy that is first 
    // in the list of enemies within range
    void UpdateTarget()
    {
        // First entry is the earliest enemy still in the list.
        currentTarget = targets[0];
    }

    // Reset the local position of the tower
    public void ResetPosition()
    {
        transform.localPosition = new Vector3(0f, 0f, -2f);
    }

    // Shows the range when placing the tower
    public void ViewRange()
    {
        // Toggles, so a second call hides the range again.
        m_range.SetActive(!m_range.activeSelf);
    }
    public void EnableRange()
    {
    }
}
