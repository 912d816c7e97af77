/*
 * Reacts to tagged marker triggers the car passes through around a mid scene between levels, and
 * disables each marker's EdgeCollider2D after it fires so it acts only once. Some markers hide or
 * show the acceleration button. Others pause or resume background animation through
 * TempValue.isPlayBackgroundAnim. On MidEndPosition it also resets the car's velocity, destroys
 * the previous level's boss chosen by TempValue.LastLandType, clears isMidScene and flags the boss
 * marker for update. References are found by tag in Start and from the parent's CarControlor, so
 * those objects must exist before the first trigger.
 */
using UnityEngine;

//触碰之后，到达中间场景
public class TouchMidScene : MonoBehaviour {
    private BtcAcc btnAcc;

    private CameraFollowCar cameraFollowCar;

    private CarControlor carControlor;
    private ShowBuffRoot showBuff;
	
    private ExtraProp extraProp;

	void Start()
    {
        cameraFollowCar = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollowCar>();

        btnAcc = GameObject.FindGameObjectWithTag("BtnAcc").GetComponent<BtcAcc>();

        carControlor = transform.parent.gameObject.GetComponent<CarControlor>();

        showBuff = GameObject.FindGameObjectWithTag("ShowBuff").GetComponent<ShowBuffRoot>();

        extraProp = GameObject.FindGameObjectWithTag("ExtraProp").GetComponent<ExtraProp>();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        GameObject midTriggirObj = coll.gameObject;

        //到达中间场景(小车感知移动的中间位置)
        if(midTriggirObj.CompareTag("MidCarLight"))
        {
            // The MidCarLight and CarDeadFly markers do nothing here except disable their own
            // collider.
            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;
        }

        //关闭加速
        if(midTriggirObj.CompareTag("StopIncreaseAcc"))
        {
            HideAccIncrease();
            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;
        }

        //到达中间场景(停住地图移动)
        if(midTriggirObj.CompareTag("MidStartPosition"))
        {
            TempValue.GetInstance().isPlayBackgroundAnim = false;
            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;
        }

        //开始加速
        if(midTriggirObj.CompareTag("EndAcc"))
        {
            ShowAccIncrease();
            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;
        }

        //结束中间场景(恢复地图移动)
        if (midTriggirObj.CompareTag("MidEndPosition"))
        {
            TempValue.GetInstance().isPlayBackgroundAnim = true;

            // isAccFly is switched on only when isAccFull is false; with a full acceleration, the
            // flying state is left as it is.
            if(!CarConfig.GetInstance().isAccFull)
            {
                CarConfig.GetInstance().isAccFly = true;
            }

            // The velocity is reset before the boss is handled. DestroyLastBoss reads
            // carControlor.targetSpeed, so any change ResetCarVelocityInNextScene makes to it
            // shows up in the boss position.
            RecalculateCarVelocity();

            /// 销毁上一关的大怪，控制大怪于小车的相对位置
            DestroyLastBoss();

            ChangeBossAccordingToNextLevels();

            CarConfig.GetInstance().isMidScene = false;

            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;

            // isBossFlagDropCliff is cleared here and set again by the ResetCarFly marker.
            UserInfos.GetInstance().isBossFlagDropCliff = false;
            TempValue.GetInstance().BossFlagIsUpdate = true;
        }


        //结束小车飞跃(游戏重新开始时使用)
        if(midTriggirObj.CompareTag("ResetCarFly"))
        {
            // As on MidEndPosition, isAccFly is touched only when isAccFull is false, here turning
            // it off.
            if (!CarConfig.GetInstance().isAccFull)
            {
                CarConfig.GetInstance().isAccFly = false;
            }

            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;

            UserInfos.GetInstance().isBossFlagDropCliff = true;
        }


        //小车掉落悬崖并且死亡处理
        if(midTriggirObj.CompareTag("CarDeadFly"))
        {
            midTriggirObj.GetComponent<EdgeCollider2D>().enabled = false;
        }


    }

	void DestroyLastBoss()
    {
        TempValue.GetInstance().IsBossInMidSence = false;

        // Only the values 0 to 3 destroy a boss. Any other LastLandType leaves the boss in place,
        // although IsBossInMidSence has already been cleared above.
        switch (TempValue.GetInstance().LastLandType)
        {
			case 0:
                GLogger.LogError("**********************************************DestroySunBoss");
				DestroySunBoss ();
				break;
			case 1:
                GLogger.LogError("**********************************************DestroyNightFrost");
				DestroyNightFrost ();
				break;
			case 2:
                GLogger.LogError("**********************************************DestoryGroundPig");
				DestoryGroundPig ();
				break;
			case 3:
                GLogger.LogError("**********************************************DestroyRainClouds");
				DestroyRainClouds ();
				break;
		}
    }

    void DestroySunBoss()
    {
        // An object tagged SunBoss with a SunBoss component must be in the scene when this runs.
        GameObject gameObject = GameObject.FindGameObjectWithTag("SunBoss");
        SunBoss bossObj = gameObject.GetComponent<SunBoss>();
        // changePosition is the current distance minus ten times the car's target speed. For
        // example, a distance of 500 and a target speed of 12 give 500 - 120 = 380.
        BossConfig.GetInstant().changePosition = UserInfos.GetInstance().distance - carControlor.targetSpeed * 10;
        bossObj.DestroySelf();
    }

    void DestroyNightFrost()
    {
        GameObject gameobj = GameObject.FindGameObjectWithTag("NightFrost");//大怪
        NightFrost obj = gameobj.GetComponent<NightFrost>();
        BossConfig.GetInstant().changePosition = UserInfos.GetInstance().distance - carControlor.targetSpeed * 10;

        obj.DestroySelf(); 
    }

    /// <summary>
    /// Like the other bosses, the old ground pig is destroyed once changePosition is updated.
    /// </summary>
    void DestoryGroundPig()
    {
        GameObject gameobj = GameObject.FindGameObjectWithTag("GroundPig");
        BossConfig.GetInstant().changePosition = UserInfos.GetInstance().distance - carControlor.targetSpeed * 10;
        // The ground pig is removed with Destroy directly rather than through a DestroySelf method
        // on a component.
        Destroy(gameobj);
    }

	void DestroyRainClouds()
	{
        GameObject gameobj = GameObject.FindGameObjectWithTag("RainClouds");
        RainClouds obj = gameobj.GetComponent<RainClouds>();

        BossConfig.GetInstant().changePosition = UserInfos.GetInstance().distance - carControlor.targetSpeed * 10;
        obj.DestroySelf();

	}

    //显示加速按钮
    void ShowAccIncrease()
    {
        // The script is enabled before ShowBtcAcc is called and disabled only after HideBtcAcc, so
        // it is active whenever either call runs.
        btnAcc.enabled = true;
        btnAcc.ShowBtcAcc();
    }

    //隐藏加速按钮
    void HideAccIncrease()
    {
        btnAcc.HideBtcAcc();
        btnAcc.enabled = false;
    }

    //在天空中降落时，速度按照最大速度计算，保证大怪一定在小车的前面
    void RecalculateCarVelocity()
    {
        UserInfos.GetInstance().isBossCovered = false;
        //设置小车下降高度，按照最大速度设置
        carControlor.ResetCarVelocityInNextScene();

    }


    void ChangeBossAccordingToNextLevels()
    {
    }

	//更换背景音乐
	void ChangeBgMusic(string bgMusic)
	{
		AudioMngr.GetInstance().PlayMusic (bgMusic);
	}
}
