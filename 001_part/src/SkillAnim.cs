/*
 * Shows a skill banner: SetSpriteName picks the sprite and restarts the sequence, Update slides
 * the child in and then fades the sprite, and the ShowTime coroutine resets everything half a
 * second later. The timers drop by a fixed step per frame, so the sequence length depends on the
 * frame count rather than on elapsed time.
 */
using UnityEngine;
using System.Collections;

public class SkillAnim : MonoBehaviour {

    public UISprite skillSprite;//所有技能共用的精灵

    private TweenPosition tweenPosition;
    private TweenAlpha tweenAlpha;

    private Transform child;

    private bool isShow = false;


    //position动画
    private bool isPositionAnim = false;
    private float positionTime = 0.7f;
    private Vector3 end = new Vector3(-222, 20, 0);

    //alpha动画
    private bool isAlphaAnim = false;
    private float alphaTime = 0.5f;

    // Use this for initialization
    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getComp = GetComponent<GetCommponent>();
        skillSprite = getComp.GetDefaultGB<UISprite>(0);
        tweenPosition = getComp.GetDefaultGB<TweenPosition>(1);
        tweenAlpha = getComp.GetDefaultGB<TweenAlpha>(2);

        child = transform.GetChild(0);
    }

    public void SetSpriteName(int skillName)
    {
        // Ids 0 to 4 select a sprite; any other id keeps the previous sprite but still restarts
        // the animation.
        switch (skillName)
        {
            case 0://飞行气囊
                skillSprite.spriteName = "fly";
                break;
            case 1://天空之爪
                skillSprite.spriteName = "jump";
                break;
            case 2://磁铁
                skillSprite.spriteName = "magnet";
                break;
            case 3://护盾
                skillSprite.spriteName = "stone";
                break;
            case 4://超人
                skillSprite.spriteName = "super";
                break;
            default:
                break;
        }
        // Stops a pending reset from an earlier call so it cannot cut this run short.
        StopCoroutine("ShowTime");
        skillSprite.alpha = 1f;
        child.localPosition = new Vector3(-700, 20, 0);
        positionTime = 0.7f;
        isAlphaAnim = false;
        alphaTime = 0.5f;
        isPositionAnim = true;
    }

    void Update()
    {
        //技能出现位置动画
        if (isPositionAnim)
        {
            // 0.7 in steps of 0.01 gives about 70 frames, each moving the child 10% of the
            // remaining distance toward end.
            positionTime -= 0.01f;
            // Time scale is held at 1 throughout the slide.
            Time.timeScale = 1f;
            child.localPosition = Vector3.Lerp(child.localPosition, end, 0.099999994f);

            if (positionTime <= 0f)
            {
                Time.timeScale = 1f;
                isPositionAnim = false;
                isAlphaAnim = true;
            }
        }

        //效果停留时间动画
        if (isAlphaAnim)
        {
            // 0.5 in steps of 0.01 gives about 50 frames, but alpha drops 0.03 per frame and so
            // reaches zero after about 34.
            alphaTime -= 0.01f;
            skillSprite.alpha = Mathf.MoveTowards(skillSprite.alpha, 0f, 0.03f);
            if (alphaTime <= 0f)
            {
                isAlphaAnim = false;
                StartCoroutine("ShowTime");
            }
        }
    }

    IEnumerator ShowTime()
    {
        // After the wait the sprite is opaque again at the start position with both flags cleared,
        // ready for the next SetSpriteName.
        yield return new WaitForSeconds(0.5f);
        skillSprite.alpha = 1f;

        child.localPosition = new Vector3(-700, 20, 0);
        isPositionAnim = false;
        positionTime = 0.7f;

        isAlphaAnim = false;
        alphaTime = 0.5f;
        end = new Vector3(-222, 20, 0); 
    }
}
