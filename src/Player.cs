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
     /// Empty, so the player's position changes only through other code.
     /// </summary>
     private void MovePlayer()
    {
    }

    /// <summary>
    /// Read by GameSystem to decide when the ground must extend.
    /// </summary>
    public float RetuenLocalPositionX()
    {
        return this.gameObject.transform.transform.localPosition.x;
    }

}
