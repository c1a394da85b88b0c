using UnityEngine;

public class Enemy : MonoBehaviour
{

    private int hp;

    public int HP { get { return hp; } }


    // Start is called before the first frame update
    void Start()
    {
        hp = 3;
    }

    // Update is called once per frame
    void Update()
    {
    }


    public Vector3 GetPosition()
    {
        return gameObject.transform.localPosition;
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if( c.tag == "Attack" )
        {
            Debug.Log("通ってます");
            // Only the "Attack" tag removes the enemy; hp is never decremented, so one hit
            // destroys it regardless of HP.
            Destroy(this.gameObject);
        }
    }
        
}
