using UnityEngine;

public class Bit : MonoBehaviour
{
    public AudioSource clip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// When bits sit under PacGame's bitContainer, destroying one lowers the count that ends the
    /// stage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            clip.Play();
            Destroy(gameObject);
        }
    }
}
