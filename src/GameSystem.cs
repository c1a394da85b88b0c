/*
 * Keeps a single ground piece under a player who runs right. Each frame it checks whether the
 * player's x has passed the current piece's x plus judgeX. When it has, it destroys that piece and
 * spawns the next one newGroundGenerationX units further right, alternating between the two stage
 * prefabs. groundX caches the current piece's x so the check does not need to read it back.
 */
using UnityEngine;

public class GameSystem : MonoBehaviour
{

    [SerializeField] private GameObject stage1Prefab;
    [SerializeField] private GameObject stage2Prefab;
    [SerializeField] private Player player;

    private GameObject nowGround;
    private float groundX;  

    private int groundCount;

    private float newGroundGenerationX = 8;
    /// <summary>
    /// For example, with the ground at x=0, a new piece appears once the player passes x=4.4, and
    /// it is placed at x=8.
    /// </summary>
    private float judgeX = 4.4f;

    // Start is called before the first frame update
    void Start()
    {
        // The scene must contain an object named Ground when this starts.
        nowGround = GameObject.Find("Ground");
        groundX = nowGround.transform.localPosition.x;

    }

    // Update is called once per frame
    void Update()
    {
        if( CheckNecessaryGenerationGround() )
        {
            // The first replacement makes the count odd, so it uses stage2. Later replacements
            // alternate with stage1.
            groundCount++;

            //ç°âﬂãééûÇÃlocalPosition
            Vector3 nowPosition = nowGround.gameObject.transform.localPosition;

            //ãÛÃÏÇÃè∞ÇÇ¡Ç∑
            Destroy(nowGround);

            //êVÇΩÇ…ê∂ê¨
            if (groundCount %2 == 1)
            {
                nowGround = Instantiate(stage2Prefab);
            }
            else
            {
                nowGround = Instantiate(stage1Prefab);
            }


            nowGround.gameObject.transform.localPosition = nowPosition + new Vector3(newGroundGenerationX, 0, 0);
            // The threshold moves with the new piece, so the next swap happens at 12.4 after the
            // first.
            groundX = nowGround.transform.localPosition.x;
        }
    }


    /// <summary>
    /// êVÇµÇ¢buildingÉuÉçÉbÉNÇêfÇÈïKóvÇ™Ç†ÇÈÇ©ÇÃîªíË
    /// </summary>
    private bool CheckNecessaryGenerationGround()
    {
        if(player.ReturnLocalPositionX() > judgeX + groundX )
        {
            return true;
        }


        return false;
    }
}
