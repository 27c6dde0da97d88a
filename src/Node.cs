using UnityEngine;

/// <summary>
/// Adds no behaviour; both callbacks are empty.
/// </summary>
public class Node : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
