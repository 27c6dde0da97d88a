/*
 * Enemy patrol state that moves the enemy each frame and turns it at colliders tagged Edge. After
 * more than 7 seconds it switches to a new IdleState, and it still moves on that last frame.
 */
using UnityEngine;

public class MoveState : AIController
{
    private Enemy enemy;
    private float patrolTime;
    private float patrolDuration = 7f;

    public void Enter(Enemy enemy)
    {
        this.enemy = enemy;
    }

    public void Execute()
    {
        patrolTime += Time.deltaTime;
        if (patrolTime > patrolDuration)
        {
            enemy.ChangeState(new IdleState());
        }
        enemy.Move();
    }

    public void Exit()
    {
    }

    public void OnTriggerEnter(Collider2D other)
    {
        if (other.tag == "Edge")
        {
            enemy.ChangeDirection();
        }
    }
}
