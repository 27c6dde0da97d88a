/*
 * Enemy AI state that stops the movement animation and, after more than 3 seconds, hands control
 * to a fresh MoveState. Execute needs Enter to have set the enemy first.
 */
using UnityEngine;

public class IdleState : AIController
{
    private Enemy enemy;
    private float idleTimer;
    private float maxIdleTime = 3f;

    public void Enter(Enemy enemy)
    {
        this.enemy = enemy;
    }

    public void Execute()
    {
        Idle();
    }

    public void Exit()
    {
    }

    public void OnTriggerEnter(Collider2D other)
    {
    }

    private void Idle()
    {
        enemy.anim.SetFloat("Speed", 0f);
        idleTimer += Time.deltaTime;
        if (idleTimer > maxIdleTime)
        {
            enemy.ChangeState(new MoveState());
        }
    }
}
