using UnityEngine;

public class Player : MonoBehaviour
{

    public int playerHP;
    private const int MaxHp = 20;

    private const float moveSpeed = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        playerHP = MaxHp;
    }

    // Update is called once per frame
    void Update()
    {
       MovePlayer();
    }

     /// <summary>
     /// Moves the player right by moveSpeed each frame.
     /// </summary>
     private void MovePlayer()
    {
        this.gameObject.transform.localPosition += new Vector3(moveSpeed, 0, 0);
    }

    /// <summary>
    /// Read by GameSystem to decide when the ground must extend.
    /// </summary>
    public float ReturnLocalPositionX()
    {
        return this.gameObject.transform.transform.localPosition.x;
    }

}
