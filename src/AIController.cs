/*
 * Behaviour contract for an Enemy: entered, executed, exited, and sent trigger contacts.
 */
using UnityEngine;

public interface AIController{
    void Enter(Enemy enemy);
    void Execute();
    void Exit();

    void OnTriggerEnter(Collider2D other);
}
