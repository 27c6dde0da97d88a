/*
 * Makes a cell wander by switching between still and moving phases. The length of each phase is
 * drawn at 75–125% of its setting. Each moving phase picks a fixed random velocity, and on
 * collision the cell compares its size with objects whose names contain "virus".
 */
using UnityEngine;

public class RedBloodCell : MonoBehaviour
{
    public float moveSpeed;

    private Rigidbody2D myRigidBody;

    private bool moving;

    public float timeBetweenMove;
    private float timeBetweenMoveCounter;
    public float timeToMove;
    private float timeToMoveCounter;

    private Vector3 moveDirection;

    private bool reloading;
    public float waitToReload;
    private float waitToReloadCounter;



    // Start is called before the first frame update
    void Start()
    {
        myRigidBody = GetComponent<Rigidbody2D>();

        // Each counter is drawn from 75% to 125% of its setting, e.g. 2 s gives 1.5 to 2.5 s, so
        // cells placed together don't move in step.
        timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
        timeToMoveCounter = Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);
    }

    // Update is called once per frame
    void Update()
    {
        // moving starts false, so the first phase is a pause. Velocity is set again every frame in
        // both phases, so outside forces only last one frame.
        if (moving)
        {
            timeToMoveCounter -= Time.deltaTime;
            myRigidBody.velocity = moveDirection;

            if (timeToMoveCounter <= 0)
            {
                moving = false;
                timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
            }
            
        } else
        {
            timeBetweenMoveCounter -= Time.deltaTime;
            myRigidBody.velocity = Vector2.zero;
            

            if(timeBetweenMoveCounter <= 0)
            {
                moving = true;
                timeToMoveCounter = Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);
                // Each component is drawn separately: with a moveSpeed of 2, x and y each fall in
                // -2..2, so the speed varies from near 0 up to about 2.83 on a diagonal.
                moveDirection = new Vector3(Random.Range(-1f, 1f) * moveSpeed, Random.Range(-1f, 1f) * moveSpeed, 0f);
            }
        }

        
    }

    

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.name.Contains("virus"))
        {



            // The other object's x scale is multiplied by 3: a scale of 0.5 gives 1.5, which meets
            // a cell scale of 1.2, so the flag is set.
            if (other.gameObject.transform.localScale.x*3  >= gameObject.transform.localScale.x)
            {
                reloading = true;
            }

        }
    }
}
