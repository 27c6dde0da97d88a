/*
 * Sets the parent player's grounded flag. While touching a collider, a 0.5-unit downward raycast
 * with any hit marks it grounded, and leaving any contact clears the flag.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    private PlayerLy player;   

    // Start is called before the first frame update
    void Start()
    {
        player = gameObject.GetComponentInParent<PlayerLy>();
    }

    void OnCollisionStay2D(Collision2D collider)
    {
        CheckIfGrounded();
    }

    void OnCollisionExit2D(Collision2D collider)
    {
        player.grounded = false;
    }

    private void CheckIfGrounded()
    {
        RaycastHit2D[] hits;

        hits = Physics2D.RaycastAll(transform.position, Vector2.down, 0.5f);

        if (hits.Length > 0)
        {
            player.grounded = true;
        }
    }
}
