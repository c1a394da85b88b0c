using UnityEngine;

public class Line : MonoBehaviour
{
    /// <summary>
    /// World position of this path point, used as the start of the next segment.
    /// </summary>
    public Vector3 originPosition;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
