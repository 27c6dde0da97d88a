using UnityEngine;

/// <summary>
/// Declared in the global namespace, this type takes precedence over UnityEngine.Collider wherever
/// plain Collider is written.
/// </summary>
public class Collider : MonoBehaviour
{
    [SerializeField]
    private int direction;
    [SerializeField]
    private GameObject antiVirusObj;
    private int seed;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == "Virus")
        {
        }

    }
}
