using System.Collections.Generic;
using UnityEngine;

public class TD_ShooterGenerator : MonoBehaviour
{
    // Static instance so it can be called elsewhere
    public static TD_ShooterGenerator instance;

    // The available shooter options
    [SerializeField]
    private List<GameObject> m_shooterPrefabs;
    // The costs corresponding to each of the shooters
    [SerializeField]
    private List<int> m_prefabCosts;

    // Cost of the shooter currently being placed
    [SerializeField]
    private int m_money;
    // The current shooter that will be placed
    [SerializeField]
    private GameObject current_shooter;
    Vector3 mousePosition;
    /// <summary>
    /// ScreenToWorldPoint with z 0 returns a point at the camera's z. Adding 9 moves it along world
    /// z: a camera at z -10 gives z -1.
    /// </summary>
    Vector3 offset = new Vector3(0, 0, 9);
    void Awake()
    {
        if (instance != null)
        {
            // Only logged; the newest instance still replaces the old one.
            Debug.LogError("More than one instance of generator");
        }

        instance = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        // Update the mouse position every frame
        mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        if (current_shooter != null)
        {
            // Move the current_shooter to the mouse position
            current_shooter.transform.position = Camera.main.ScreenToWorldPoint(mousePosition) + offset;
        }
    }

    // When clicking a button on the UI, this is called
    // When it sets money, it will be the value of the corresponding
    // Shooter
    public void generateShooter(int index)
    {
        // A second call while a shooter is pending cancels it, whatever the index.
        if(current_shooter == null)
        {
            // Keep drawing the shooter until the next click
            current_shooter = Instantiate(m_shooterPrefabs[index], Camera.main.ScreenToWorldPoint(mousePosition), Quaternion.identity);
            // m_prefabCosts must line up by index with m_shooterPrefabs.
            m_money = m_prefabCosts[index];
        }
        else
        {
            resetShooter();
            resetMoney();
        }
    }

    public int getMoney()
    {
        return m_money;
    }

    public void resetMoney()
    {
        m_money = 0;
    }

    public GameObject getShooter()
    {
        return current_shooter;
    }

    public void resetShooter()
    {
        Destroy(current_shooter);
        // Destroy is deferred to the end of the frame, so the field is cleared now to let a new
        // shooter be generated.
        current_shooter = null;
    }
}
