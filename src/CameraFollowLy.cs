using UnityEngine;

public class CameraFollowLy : MonoBehaviour
{
    private Vector2 velocity;

    public float smoothTimeY;

    public float smoothTimeX;

    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        // SmoothDamp keeps each axis's velocity in the velocity field between calls. A larger
        // smoothTime makes that axis lag more, and z is left unchanged.
        float posX = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref velocity.x, smoothTimeX);
        float posY = Mathf.SmoothDamp(transform.position.y, player.transform.position.y, ref velocity.y, smoothTimeY);

        transform.position = new Vector3(posX, posY, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
