using UnityEngine;

public class Sakura : MonoBehaviour
{
    private int count;

    // Start is called before the first frame update
    void Start()
    {
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {
        count++;
        // Counts frames, not time, so the object lasts 9 frames whatever the frame rate.
        if (count > 8)
        {
            Destroy(this.gameObject);
        }
    }
}
