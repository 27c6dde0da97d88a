/*
 * Moves the player virus with the movement axes. On touching an object whose name contains "Cell",
 * it eats that cell if it is under three times the virus's x scale, growing by 0.1 per cell;
 * otherwise it reloads "VirusShooter". It also reloads that scene if its x scale drops below 0.35.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[RequireComponent(typeof(Rigidbody2D))]
public class Virus : MonoBehaviour
{
    public AudioSource clip;
    public float moveSpeed;

    public float waitToReload;
    private float waitToReloadCounter;

    private bool reloading;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // Movement needs the raw axis beyond ±0.5; keyboard input gives -1, 0 or 1, so keys move
        // at full moveSpeed.
        if (Input.GetAxisRaw("Horizontal") > 0.5f || Input.GetAxisRaw("Horizontal") < -0.5f)
        {
            transform.Translate(new Vector3(Input.GetAxisRaw("Horizontal") * moveSpeed * Time.deltaTime, 0f, 0f));

        }

        if (Input.GetAxisRaw("Vertical") > 0.5f || Input.GetAxisRaw("Vertical") < -0.5f)
        {
            transform.Translate(new Vector3(0f, Input.GetAxisRaw("Vertical") * moveSpeed * Time.deltaTime, 0f));

        }

        if(gameObject.transform.localScale.x < 0.35f)
        {
            SceneManager.LoadScene("VirusShooter");
        }

        if (reloading)
        {
            waitToReloadCounter -= Time.deltaTime;
            if (waitToReloadCounter < 0)
            {
                SceneManager.LoadScene("VirusShooter");
                gameObject.SetActive(true);
                reloading = false;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name.Contains("Cell"))
        {


            // Worked example: a virus at scale 0.5 eats cells smaller than 1.5; after one meal it
            // is at 0.6 and eats cells smaller than 1.8.
            if (other.gameObject.transform.localScale.x < gameObject.transform.localScale.x * 3)
            {
                clip.Play();

                Destroy(other.gameObject);

                transform.localScale += new Vector3(0.1f, 0.1f, 0f);
            }
            else
            {
                SceneManager.LoadScene("VirusShooter");
            }

        }
    }
}
