/*
 * Moves the Virus object through this object's children in order, looping back to the first child
 * after the last. It needs at least one child.
 */
using UnityEngine;

public class PathFollower : MonoBehaviour
{
    public GameObject Virus;
    public float m_speed;
    float Timer=0;
    int CurrentNode = 0;
    Vector3 CurrentPositionHolder;

    // Start is called before the first frame update
    void Start()
    {
        CheckNode();
        CurrentNode = 0;
    }

    void CheckNode()
    {
        Timer = 0;
        CurrentPositionHolder = transform.GetChild(CurrentNode).position;
    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime * m_speed;
        if (Virus.transform.position != CurrentPositionHolder)
        {
            // Moves at most m_speed units per frame. The path only advances to the next node once
            // the position matches the current target exactly.
            Virus.transform.position = Vector3.MoveTowards(Virus.transform.position, CurrentPositionHolder, m_speed);
        }
        else
        {
            CurrentNode++;
            if (CurrentNode == transform.childCount)
            {
                CurrentNode = 0;
            }
            CheckNode();
        }
    }
}
