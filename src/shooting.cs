using UnityEngine;

/// <summary>
/// Fires one bulletPrefab from firepoint every 5 seconds, the first one 5 seconds after Start.
/// </summary>
public class shooting : MonoBehaviour
{
    public Transform firepoint;
    public GameObject bulletPrefab;
    private float timeBetweenShotCounter;
    private float timeBetweenShot = 5.0f;
    // Start is called before the first frame update
    void Start()
    {
        timeBetweenShotCounter = timeBetweenShot;
    }

    // Update is called once per frame
    void Update()
    {
        timeBetweenShotCounter -= Time.deltaTime;
        if (timeBetweenShotCounter < 0)
        {
            Shoot();
            // Reset rather than carried over, so the overshoot of a long frame is dropped.
            timeBetweenShotCounter = timeBetweenShot;
        }

    }

    void Shoot()
    {
        Instantiate(bulletPrefab, firepoint.position, firepoint.rotation);
    }
}
