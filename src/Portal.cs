using UnityEngine;

public class Portal : MonoBehaviour
{
    /// <summary>
    /// Only stores the destination; this component moves nothing itself.
    /// </summary>
    public GameObject portalToTransportTo;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
