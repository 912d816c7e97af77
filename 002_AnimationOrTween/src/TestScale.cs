/*
 * Slides a UI element along x in local space, from -300 toward 300. Start sets the start point and
 * Update runs the SmoothDamp variant each frame. The other methods are alternative ways to reach
 * the same goal.
 */
using UnityEngine;

public class TestScale : MonoBehaviour {

    private RectTransform myRectTransform;
    public float smoothTime = 100;
    /// <summary>
    /// SmoothDamp reads and updates this through ref, so it must persist between frames.
    /// </summary>
    private Vector2 velocity = new Vector2(0,0);

    private Vector2 target = new Vector2(300, 0);
    // Use this for initialization
    void Start () {

        myRectTransform = transform.GetComponent<RectTransform>();
        myRectTransform.localPosition = new Vector3(-300, 0, 0);
    }

    public float walkSpeed = 5f;
    public float runSpeed = 10f;
    public float speed = 8f;
    // Update is called once per frame
    void Update () {
        Test_Mathf_SmoothDamp();

    }

    private float deltaDistance1;
    private float deltaDistance2;
    private void Test_Mathf_SmoothDamp()
    {
        // smoothTime is roughly the seconds taken to arrive, so 100 makes the slide very slow.
        myRectTransform.localPosition = new Vector3(Mathf.SmoothDamp(myRectTransform.localPosition.x,
            target.x, ref velocity.x, smoothTime), Mathf.SmoothDamp(myRectTransform.localPosition.y,
            target.y, ref velocity.y, smoothTime),
            myRectTransform.localPosition.z);
    }

    private void Test_Mathf_Lerp()
    {
        // Moves a Time.deltaTime share of the remaining gap each frame, about 1/60 at 60 fps, so
        // it slows near 300.
        deltaDistance1 = Mathf.Lerp(myRectTransform.localPosition.x,
            target.x, Time.deltaTime);
        GLogger.LogError(deltaDistance2 - deltaDistance1);
        myRectTransform.localPosition = new Vector3(deltaDistance1,
            Mathf.Lerp(myRectTransform.localPosition.y,
            target.y, Time.deltaTime),
            myRectTransform.localPosition.z);

        deltaDistance2 = deltaDistance1;
    }

    private void Test_Mathf_MoveTowardsTo()
    {
        // A negative max delta makes MoveTowards move away from the target, here at 50 units per
        // second.
        myRectTransform.localPosition = new Vector3(Mathf.MoveTowards(myRectTransform.localPosition.x,
            target.x, -Time.deltaTime * 50),
            myRectTransform.localPosition.y,
            myRectTransform.localPosition.z);
    }

    private Vector3 targetVector3 = new Vector3(300, 0, 0);
    private void Test_Vector3_MoveTowardsTo()
    {
        myRectTransform.localPosition = Vector3.MoveTowards(myRectTransform.localPosition,
            targetVector3, Time.deltaTime * 50);
    }

    private void Test_Vector3_Lerp()
    {
        myRectTransform.localPosition = Vector3.Lerp(myRectTransform.localPosition,targetVector3,Time.deltaTime);
    }

}
