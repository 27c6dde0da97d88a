/*
 * Each frame, after other movement has run, puts the camera on the player's x and y, clamped to
 * the serialized bounds, at z -10. For example, with xMin 0, a player at x -3 gives a camera x of
 * 0.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField] private float xMax;
    [SerializeField] private float yMax;
    [SerializeField] private float xMin;
    [SerializeField] private float yMin;
    private Transform target;
    public GameObject player;

    private void Start()
    {
        target = player.transform;
    }

    private void LateUpdate()
    {
        transform.position = new Vector3(Mathf.Clamp(target.position.x, xMin, xMax), Mathf.Clamp(target.position.y, yMin, yMax), -10);
    }
}
