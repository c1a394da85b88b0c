/*
 * Handles two input paths every frame. While the mouse button is held, it spawns a Line at the
 * cursor's world position. The first Line is an invisible anchor, and each later one is stretched
 * and rotated to bridge the gap from the previous point, which draws a trail. Releasing the button
 * empties the list. For touches, it stores where the first finger started and where it last was.
 * When all fingers lift, it compares that distance with touchLength to tell a swipe from a tap. A
 * tap spawns zyuu, and either way the text shows the result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputManager : MonoBehaviour
{


    private int touchCount;

    private bool mouseFlag;

    /// <summary>
    /// The prefab needs a SpriteRenderer, because the anchor segment's colour is set through one.
    /// </summary>
    [SerializeField] Line linePrefab;

    [SerializeField] private Text text;

    [SerializeField] private GameObject zyuu;

    private bool isTouch;
    /// <summary>
    /// touchPosition is where the current touch began and oldPosition is its latest point, both in
    /// screen pixels.
    /// </summary>
    private Vector2 touchPosition, oldPosition;

    //ê›íËÅ`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`
    /**ÅÛî{Å÷ê›íËÅ`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`*/
    // Dragåüím
    private float touchLength=10f;
    //Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`Å`

    private List<Line> touchLine = new List<Line>();

    // Start is called before the first frame update
    void Start()
    {
        // Resets the state so the first held frame starts a new trail with an anchor.
        touchLine.Clear();

        isTouch = false;
        touchCount = 0;

        mouseFlag = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 worldClickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // A non-empty list means a drag is already under way, so there is a previous point to
            // join.
            if (touchLine.Count > 0)
            {
                //2âÒñ⁄à»ç~çsÇ¡ÇƒÇ¢Ç≠èàóù
                touchLine.Add(Instantiate(linePrefab));
                touchLine[touchLine.Count - 1].originPosition = new Vector3(worldClickPos.x, worldClickPos.y, 0);
                // Vector from the previous point to the new one; both have z set to 0.
                Vector2 vec = (touchLine[touchLine.Count - 1].originPosition - touchLine[touchLine.Count - 2].originPosition);

               float distance = Mathf.Sqrt(Mathf.Pow(vec.x, 2) + Mathf.Pow(vec.y, 2));

               // Stretches the segment along its local y to span the gap. For example, points
               // (0,0) and (3,4) give a length of 5.
               touchLine[touchLine.Count - 1].transform.localScale = new Vector3(1, distance, 1);

                double radian = Mathf.Atan2(touchLine[touchLine.Count - 1].originPosition.y - touchLine[touchLine.Count - 2].originPosition.y,
                                            touchLine[touchLine.Count - 1].originPosition.x - touchLine[touchLine.Count - 2].originPosition.x);

                // Atan2 gives radians in -π..π, converted to degrees, e.g. a straight-up drag gives 90;
                // the z rotation is 90 less, so that the segment's y axis points along the drag.
                float angle = (float)(radian * 180 / Mathf.PI);

                Debug.Log(string.Format("radian="+angle));

                touchLine[touchLine.Count - 1].transform.eulerAngles = new Vector3(0, 0, angle - 90);
                // Centres the segment between the two points. For the (0,0) to (3,4) case that is
                // (1.5,2), with a z rotation of about -36.9 degrees.
                touchLine[touchLine.Count - 1].transform.localPosition = touchLine[touchLine.Count - 2].originPosition + new Vector3(vec.x / 2, vec.y / 2);
            }
            else
            {
                //â°Ç©ÇÁåªÇÍÇ‹ÇµÇƒ
                touchLine.Add(Instantiate(linePrefab)); 
                touchLine[touchLine.Count - 1].transform.localPosition = touchLine[touchLine.Count - 1].originPosition = new Vector3(worldClickPos.x, worldClickPos.y, 0);
                // The anchor only supplies a start point, so it is made fully transparent.
                touchLine[touchLine.Count - 1].GetComponent<SpriteRenderer>().color = Color.clear;
            }
        }else
        {
            //ó£ÇµÇƒÇ¢ÇÈé¿ëïÇ¢
            if (touchLine.Count > 0)
            {
                // This only empties the list, so segments already spawned stay in the scene.
                touchLine.Clear();
                Debug.Log("リセットしました");
            }
        }



        if (Input.touchCount > 0)
        {
            // Captured only on the frame the touch begins, which keeps the start point fixed for
            // the whole drag.
            if (!isTouch)
            {
                //âÄÇ∑åªç›ÇÃà íuÇï€ë∂
                touchPosition = Input.touches[0].position;
            }
            //âÄÇµÇƒÇ¢ÇΩåªç›Ç‹Ç≈ÇÃç≈å„ÇÃà íuÇï€ë∂à⁄ìÆÇµÇ∆òAìÆÇµÇƒä‘Ç™àÆçá
            oldPosition = Input.touches[0].position;
            isTouch = true;
        }

        // âÄÇµèIÇÌÇ¡ÇΩéû
        if (isTouch && Input.touchCount == 0)
        {
            // Cleared first so the release is handled only once.
            isTouch = false;
            // âÄÇµäJénà íuÇ©ÇÁâÄÇµèIÇÌÇ¡ÇΩà íuÇÃãóó£ÇéZèo
            Vector2 dragVector;

            dragVector.x = oldPosition.x - touchPosition.x;
            dragVector.y = oldPosition.y - touchPosition.y;

            // ãóó£Çê≥ÇÃílÇ…ïœä∑Ç∑ÇÈÅ∫ÇµÇƒÇ¢ÇÈåæòaÇ©ÇÁ
            var dragLen = Mathf.Sqrt((dragVector.x * dragVector.x) + (dragVector.y * dragVector.y));
            string debuglog = "タップです";
            // Measured in screen pixels. For example, a 6 px move is a tap and a 12 px move is a
            // swipe; exactly 10 still counts as a tap.
            if (this.touchLength < dragLen)
            {
                debuglog = "スワイプです";
            }
            else
            {
                // The tap position is taken from Input.mousePosition, not from the stored touch
                // positions.
                Vector3 worldClickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                GameObject zyuu1 = Instantiate(zyuu);
                
                zyuu1.transform.localPosition = new Vector3(worldClickPos.x, worldClickPos.y, 0);
            }
            text.text = dragLen + "=nagasa" + "  " + "touchLength=" + touchLength + debuglog;
        }
    }
}
