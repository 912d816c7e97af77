/*
 * Scene singleton that counts down whole seconds and reports each tick through
 * timeCountDownCallBack. StartCountDown arms the count. Update then subtracts scaled or unscaled
 * frame time from a one-second interval; each time the interval runs out, it decrements the count
 * and calls back with the new value, stopping after the call with 0. Pause and Resume set the
 * global Time.timeScale, which affects only a countdown started with ignoreTimeScale false.
 */
using UnityEngine;

/// <summary>
/// 游戏计时器
/// </summary>
public class GameTimeManage : MonoBehaviour
{

    private static GameTimeManage instance;

    public CountDownCallBack timeCountDownCallBack;
    
    public delegate void CountDownCallBack(int countDownTime);
    
    private bool ignoreTimeScale;

    private int countTime;

    private float timeinterval;

    private bool isStartCountDown;

    private float currentDeltaTime;

    void Awake()
    {
        instance = this;
    }

    public static GameTimeManage GetInstance()
    {
        return instance;
    }

    public void Pause()
    {
        Time.timeScale=0;
    }
    public void Resume()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// 开始计时器
    /// </summary>
    /// <param name="ignoreTimeScale">是否忽略时间缩放 true表示忽略</param>
    /// <param name="countTime">秒数</param>
    public void StartCountDown(bool ignoreTimeScale, int countTime)
    {
        this.ignoreTimeScale = ignoreTimeScale;
        this.countTime = countTime;
        this.timeinterval = 1;
        isStartCountDown = true;
    }
    void Update()
    {
        if (isStartCountDown)
        {
            // With ignoreTimeScale true, the countdown keeps running while Pause holds timeScale
            // at 0.
            currentDeltaTime = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            timeinterval -= currentDeltaTime;

            if (timeinterval <= 0)
            {
                // Example: StartCountDown(false, 3) calls back with 2, 1 and then 0 at about one,
                // two and three seconds; the starting 3 is never reported.
                countTime--;
                if (countTime == 0)
                {
                    TimeCountDown(0);
                    isStartCountDown = false;
                }
                else
                {
                    TimeCountDown(countTime);
                    timeinterval = 1;
                }
            }
        }
    }

    void TimeCountDown(int time)
    {
        if (timeCountDownCallBack != null)
        {
            timeCountDownCallBack(time);
        }
    }
}
