/*
 * Shrinks its GameObject uniformly so a 640×960 design fits portrait screens taller than 2:3. The
 * scale is applied at Awake, and again at Start only if something changed the x scale in the
 * meantime.
 */
using UnityEngine;

public class LayoutResize : MonoBehaviour
{
    public float fixValue;
    private float STAND_WIDTH = 640;
    private float STAND_HEIGHT = 960;
    private float HEIGHT_GAP = 10;
    private float minAspectY = 0.9f; //最小缩放比

    public float defaultHeight = 55;
    public bool isNeedFixY = true;

    private bool isRanAwake = false;

    private float lastScale = 1f;


    void Awake()
    {

        UpdateScreen();
        isRanAwake = true;
    }

    void Start()
    {
        if (!isRanAwake)
        {
            UpdateScreen();
        }
        else
        {
            if (lastScale != this.transform.localScale.x)
            {
                UpdateScreen();
            }
        }

    }

    void OnBecameVisible()
    {
        if (!isRanAwake)
        {
            UpdateScreen();
        }
    }


    void UpdateScreen()
    {
        isRanAwake = true;

        float bHeight = Screen.height;
        float bWidth = Screen.width;

        float curAspect = STAND_HEIGHT / STAND_WIDTH;
        float bAspect = bHeight / bWidth;
        float adjustHeight = bAspect * STAND_WIDTH;
        float cScale = 1;

        //比例不对才调整
        if (bHeight > bWidth)
        {
            if (bAspect > curAspect)
            {
                // Example: 1080×2160 gives bAspect 2, adjustHeight 1280 and cScale 960/1280 =
                // 0.75, plus fixValue; screens whose height is not above their width keep their
                // current scale.
                cScale = STAND_HEIGHT / adjustHeight;
                lastScale = cScale + fixValue;
                this.transform.localScale = Vector3.one * this.lastScale;//通过改变editor下的同一层的GameObject 组的scale大小来改变其internal下的组GameObject的大小scale

            }
            else
            {
                // Portrait screens no taller than 2:3 reset to scale 1 and skip fixValue.
                this.transform.localScale = Vector3.one * 1;
                lastScale = 1;
            }
        }

    }
}
