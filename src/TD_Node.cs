/*
 * Acts as a build spot. Clicking it places the turret selected in TD_ShooterGenerator, if the
 * player has enough money in TD_Game, and the spot turns red while the mouse is over it. A placed
 * turret gets a trigger circle whose radius Update sets to 5 while TD_Game.m_roundStarted is true,
 * and 0 otherwise.
 */
using UnityEngine;

public class TD_Node : MonoBehaviour
{
    public AudioSource clip;

    private Color startColor;
    private Renderer rend;
    
    [SerializeField]
    private Color onHoverColor;
    [SerializeField]
    private GameObject turrent;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        // This replaces the serialized hover colour with red on every start.
        onHoverColor = Color.red;
        // Reading rend.material gives this node its own material copy, so the colour changes
        // affect only this node.
        startColor = rend.material.color;
    }

    // Update is called once per frame
    void Update()
    {
        if(turrent != null)
        {
           if(TD_Game.instance.m_roundStarted == true)
            {
                turrent.GetComponent<CircleCollider2D>().radius = 5.0f;
            }
            else
            {
                turrent.GetComponent<CircleCollider2D>().radius = 0.0f;
            }
        }
             

    }



    void OnMouseDown()
    {
        
        GameObject turretBlueprint = TD_ShooterGenerator.instance.getShooter();

        if (turretBlueprint != null)
        {

            // An occupied node returns before the reset calls, so the player's selection is kept.
            if (turrent != null)
            {
                Debug.Log("Can't Build Here");
                return;
            }

            print("Building Turrent");
            int cost = TD_ShooterGenerator.instance.getMoney();
            if (TD_Game.instance.CheckMoney() >= cost)
            {
                TD_Game.instance.SpendMoney(cost);
                clip.Play();
                // Passing transform makes the turret a child of this node.
                turrent = Instantiate(turretBlueprint, transform);
                turrent.GetComponent<TD_Shooter>().ResetPosition();
                turrent.GetComponent<TD_Shooter>().ViewRange();
                turrent.AddComponent<CircleCollider2D>();
                turrent.GetComponent<CircleCollider2D>().isTrigger = true;
                turrent.GetComponent<CircleCollider2D>().radius = 5.0f;

            }

            // The selection and its cost are cleared whether or not the build happened, so a click
            // without enough money also drops the choice.
            TD_ShooterGenerator.instance.resetShooter();
            TD_ShooterGenerator.instance.resetMoney();
        } else if (turrent != null)
        {
            // With nothing selected, clicking an occupied node calls ViewRange on its turret.
            turrent.GetComponent<TD_Shooter>().ViewRange();
        }

        
    }

    void OnMouseEnter()
    {
        rend.material.color = onHoverColor;
    }

    void OnMouseExit()
    {
        rend.material.color = startColor;
    }

    
}
