/*
 * Runs a two-sided turret that wakes when the player is within Range and fires projectiles
 * horizontally from whichever shoot point is nearer. Update sets the Awake and Sleep animator
 * flags, removes far-off projectiles and calls Attack once every INTERVAL seconds. The canon
 * object's first two children must be the shoot points. Each projectile is parented to it after
 * them, which is how destroyClone tells the two kinds apart.
 */
using UnityEngine;

public class Canon : MonoBehaviour
{
    public GameObject canon, pencil;
    public GameObject shootPointLeft, shootPointRight;
    public float speed;
    public float INTERVAL;
    private PlayerLy player;
    private Animator anim;
    public float Range;
    private float distance;
    private float betweenShootPoint;
    private float interval;
    private bool Awake, Sleep;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLy>();
        anim = gameObject.GetComponent<Animator>();
        shootPointLeft = canon.transform.GetChild(0).gameObject;
        shootPointRight = canon.transform.GetChild(1).gameObject;
        betweenShootPoint = Vector2.Distance(new Vector2(shootPointLeft.transform.position.x, shootPointLeft.transform.position.y), 
            new Vector2(shootPointRight.transform.position.x, shootPointRight.transform.position.y));
        Awake = false;
        Sleep = false;
        interval = 0;
        // These assignments replace any Inspector values for INTERVAL, Range and speed.
        INTERVAL = 1f;
        Range = 10;
        speed = 15f;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("Awake", Awake);
        anim.SetBool("Sleep", Sleep);
        distance = Vector2.Distance(new Vector2(canon.transform.position.x, canon.transform.position.y), new Vector2(player.transform.position.x, player.transform.position.y));
        if (distance > Range)
        {
            Sleep = true;
            Awake = false;
        }
        else
        {
            Sleep = false;
            Awake = true;
        }
        destroyClone();
        // The timer keeps running while the turret sleeps. Attack itself checks range and animator
        // state, so a tick can pass without a shot.
        interval += Time.deltaTime;
        if (interval >= INTERVAL)
        {
            Attack();
            interval = 0;
        }
    }

    void Attack()
    {
        float distLeft = Vector2.Distance(new Vector2(player.transform.position.x, player.transform.position.y), new Vector2(shootPointLeft.transform.position.x, shootPointLeft.transform.position.y));
        float distRight = Vector2.Distance(new Vector2(player.transform.position.x, player.transform.position.y), new Vector2(shootPointRight.transform.position.x, shootPointRight.transform.position.y));
        // If both distances are equal, neither branch fires.
        if (distLeft < distRight && distLeft < Range)
        {
            // Shots leave only while layer 0 of the animator is in the turret_ready state.
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("turret_ready"))
            {
                GameObject clone1 = Instantiate(pencil, shootPointLeft.transform.position, shootPointLeft.transform.rotation);
                clone1.transform.parent = canon.transform;
                // The left shot is turned 180 degrees about Y so it faces along its leftward
                // velocity.
                clone1.transform.localRotation = Quaternion.Euler(0, 180, 0);
                clone1.GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
            }
        }
        else if (distLeft > distRight && distRight < Range)
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("turret_ready"))
            {
                GameObject clone2 = Instantiate(pencil, shootPointRight.transform.position, shootPointRight.transform.rotation);
                clone2.transform.parent = canon.transform;
                clone2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                clone2.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
            }
        }
    }

    void destroyClone()
    {
        int count = canon.transform.childCount;
        // Indices 0 and 1 are the shoot points, so only children from index 2 on are projectiles.
        if (count > 2)
        {
            for (int i = 2; i < count; i++)
            {
                Transform child = canon.transform.GetChild(i);
                float dist = Vector2.Distance(new Vector2(child.position.x, child.position.y), new Vector2(shootPointLeft.transform.position.x, shootPointLeft.transform.position.y));
                // Projectiles more than 30 units from the left shoot point are destroyed. Destroy
                // takes effect later in the frame, so the child indices stay in place during this
                // loop.
                if (dist > 30f)
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }
}
