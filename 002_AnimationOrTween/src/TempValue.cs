/// <summary>
/// Lazily created shared holder of mutable game-session state: pause, buy-life and game-over flags,
/// boss and warning flags and distances, land type, hit velocities and background-change flags, all
/// read and written through GetInstance. SetDefaultValue resets a small subset in place. ClearAll
/// resets far more and also nulls the cached instance. Code that kept the old reference then keeps
/// using a detached object, including fields ClearAll never touches, such as isHitFlower and
/// CurrentWarning, so fetch again through GetInstance afterwards.
/// </summary>
public class TempValue {

    /// <summary>
    /// Created on the first GetInstance call and dropped by ClearAll.
    /// </summary>
    private static TempValue tempValue;
    //是否显示买活的界面，不能死后一直弹买活界面
    public bool isBuyLifeWindow;
    public bool newNextScene;
    public bool isGamePause;


    public bool isHitingFlowerAfterDead;

    public int extraPropType;

    public bool isBuyDiamondInGameScene;

    public bool isPlayBackgroundAnim;

    public bool PlayBossCrazyAnimAfterGameOver;

    public bool isWaitingAfterCliff;

    public float smokeFloatSpeed = 6f;

    /// <summary>
    /// The maximum, 13.752, is exactly twice the minimum, 6.876.
    /// </summary>
    public float showBossWarningMaxDistance = 13.752f;

    public float showBossWarningMinDistance = 6.876f;

    public float shakeBossWarningDistance = 6.5f;

    public int bossWarningShow = 11;

    public bool isQuitGame;

    public int curLandType
    {
        get;
        set;
    }

    public int destoryDistance = -42;

    public float hitFlowerStoptime = 9f;

    public static TempValue GetInstance()
    {
        if (tempValue == null)
        {
            tempValue = new TempValue();
        }

        return tempValue;
    }
    /// <summary>
        /// 当前警告标志量
        /// </summary>
    public int CurrentWarning { get; set; }

    /// <summary>
    /// Keeps the same instance and resets only these fields; gameOver, bossing and most others keep
    /// their values.
    /// </summary>
    public void SetDefaultValue()
    {
        beforeHitStoneVelocity = 0f;
        beforeFireTargetVelocity = 0f;
        beforeDeadTargetVelocity = 0f;
        isHitStone = false;
        isHitingFlowerAfterDead = false;
        LastLandType = -1;
        IsBossInMidSence = false;
        newNextScene = false;
        isBuyLifeWindow = false;
        BossFlagIsUpdate = true;
    }

    public void ClearAll()
    {
        isBuyLifeWindow = false;
        isQuitGame = false;
        newNextScene = false;
        isGamePause = false;
        isHitingFlowerAfterDead = false;
        this.tempCarVelocity = 0f;
        destoryDistance = -42;
        isBuyDiamondInGameScene = false;
        extraPropType = 0;
        isPlayBackgroundAnim = false;
        smokeFloatSpeed = 6f;
        isWaitingAfterCliff = false;
        showBossWarningMaxDistance = 13.752f;
        showBossWarningMinDistance = 6.876f;
        shakeBossWarningDistance = 1.91f;
        bossWarningShow = 11;
        // After this line the static cache is empty, so the next GetInstance creates a new object
        // from the field initializers, while this old object still gets the remaining resets.
        tempValue = null;
        curLandType = -1;
        hitFlowerStoptime = 9f;
        willOver = false;
        gameOver = false;
        SceneID = -1;
        MonsterStartMove = 17;
        cornNumToStopBoss = 0;
        numToFlyModel = 0;
        driverAnimIndex = 0;
        bossing = false;
        fireToBoss = false;
        isHitStone = false;
        isShootByBullet = false;
        isHit = false;
        beforeHitStoneVelocity = 0f;
        beforeFireTargetVelocity = 0f;
        beforeDeadTargetVelocity = 0f;
        buyBuffFlag_OneInBuff_TwoInShopList = 0;
        clickInBuffTimes = 0;
        isChangeBg = false;
        isChangeBg2 = false;
        isChangeBg3 = false;
        isChangeBg01 = false;
        isChangeBg02 = false;
        isChangeBg03 = false;
        stopBossSpeed = 25;
        cameraFollowBoss = false;
        LastLandType = -1;
        IsBossInMidSence = false;
        bossComing = false;
        bossComingFlag = false;
        BossFlagIsUpdate = true;
        isFirstLogin = false;
    }

    /// <summary>
    /// Both reset methods set this back to -1, the same as its initializer.
    /// </summary>
    public int LastLandType = -1;
    public int SceneID;
    public int cornNumToStopBoss;
    public int stopBossSpeed = 25;
    public int numToFlyModel;
    public int MonsterStartMove = 17;
    public int driverAnimIndex = 0;
    public bool willOver;
    public bool gameOver;
    public bool bossing;
    public bool fireToBoss;
    public bool isHitStone;
    public bool isHitFlower;
    public bool isShootByBullet;

    public bool isHit;
    public float beforeHitStoneVelocity;
    public float beforeFireTargetVelocity;
    public float beforeDeadTargetVelocity;

    public int bossFlagShowTimes;
    public int bossWarningShowTimes;

    public float tempCarVelocity = 0f;

    public int buyBuffFlag_OneInBuff_TwoInShopList = 0;
    public int clickInBuffTimes =0;

    public bool isChangeBg = false;
    public bool isChangeBg2 = false;
    public bool isChangeBg3 = false;
    public bool isChangeBg01 = false;
    public bool isChangeBg02 = false;
    public bool isChangeBg03 = false;

    public bool cameraFollowBoss = false;

    public bool bossComing = false;

    public bool bossComingFlag = false;

    public bool isFirstLogin = false;

    public bool IsBossInMidSence = false;

    /// <summary>
    /// Starts true, and both reset methods set it back to true, unlike the other boss flags, which
    /// reset to false.
    /// </summary>
    public bool BossFlagIsUpdate = true;

}
