using UnityEngine;

/// <summary>
/// Lazily created singleton that holds the car's tuning values, skill and prop modifiers, and
/// per-run status flags. The Skill fields come from skills, the Prop fields from props, and the
/// getters below add or combine the two.
/// </summary>
public class CarConfig {

	/// <summary>
	/// 拖尾扣血
	/// </summary>
	public bool deathAndFly = false;
	public string driverIcon;
	public string carIcon;
	public string wheelIcon;

	private static CarConfig car = null;

	/// <summary>
	/// 汽车速度初始值
	/// </summary>
	public int tempSpeedX;
	/// <summary>
	/// 汽车死亡
	/// </summary>
	public bool isDeath = false;
	/// <summary>
	/// 判断开始新手指引的次数，最多两次
	/// </summary>
	public int newGuideTimes = 0;
	/// <summary>
	/// 车辆死亡的次数
	/// </summary>
	public int carDeathTimes = 0;
	/// <summary>
	/// 判断是否停止加载陆地
	/// </summary>
	public bool isStopLoadLand = false;
	/// <summary>
	/// 掉悬崖或被boss追杀的时候停掉漂云
	/// </summary>
	public bool dropCliffAndBossInGame = false;
	/// 获取生命的个数
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// 获取车的生命个数 特殊道具获取
	/// </summary>
	public bool lightPropBuff;
	/// <summary>
	/// 获取电击boss的次数，特殊道具获取
	/// </summary>
	public int shockPropTimes ;
	/// <summary>
	/// 获取保护boss的次数，特殊道具获取
	/// </summary>
	public int shelterPropBossBuff;

	/// <summary>
	/// 判断猪宝宝碰撞后一定时间内的碰撞是否要躲开
	/// </summary>
	public bool isHitBabyPigAgain = false;
	
	/// <summary>
	/// 做动画解决碰撞快于帧率卡顿的时候要使用car的当时与石头碰撞的速度，获得为currentVelocity*0.4
	/// </summary>
	public float currentCarVelocityX = 0.0f;
	/// <summary>
	/// 被火烧和电击boss执行动画 happy-crash
	/// </summary>
	public bool isHitByFire = false;
	/// <summary>
	/// started这个true时才能实现超级跳
	/// </summary>
	public bool isClickJump = false;
	/// <summary>
	/// 点击跳跃还是飞行判断
	/// </summary>
	public bool isClickBthToFly = false;
	/// <summary>
	/// boss-led-被激怒后不能点击小轮子加速
	/// </summary>
	public bool canNotClickSkillBtnAcc = false;
	/// <summary>
	/// 小轮子加速
	/// </summary>
	public float relifeEffectTime = 0.8f;
	/// <summary>
	/// 鬼画面2.75s时间
	/// </summary>
	public float ghostEffectTime = 2.75f;
	/// <summary>
	/// 死亡后等待的时间
	/// </summary>
	public float waitingRelifeTime = 2.75f;
	/// <summary>
	/// 特殊情况死亡后等待的时间 掉悬崖
	/// </summary>
	public float dropCliffWaitingTime = 1.0f;
	/// <summary>
	/// 是否和障碍物或敌人碰撞
	/// </summary>
	public bool isHittingObstacleOrEnemy = false;
	/// <summary>
	/// 飞到过关副本的速度
	/// </summary>
	public float flyToAwardLevelVelocity = 60f;
	/// <summary>
	/// 退出过关副本时为false
	/// </summary>
	public bool exitAwardLevel = false;
	/// <summary>
	/// 复活, 显示悬崖陆地内容
	/// </summary>
	public bool relifeShowCliffLand = false;
	/// <summary>
	/// 汽车可以走到悬崖上
	/// </summary>
	public bool carCanWalkOnTheCliff = false;
	/// <summary>
	/// 点击金币化道具后，吸收面前10米内的石头金币化
	/// </summary>
	public bool isStoneToGold = false;
	/// <summary>
	/// 点击超级无敌时，吸收面前50米内的道具
	/// </summary>
	public bool isReleaseSuper = false;
	/// <summary>
	/// 点击吸金道具，吸收面前25米内的金币
	/// </summary>
	public bool isReleaseMagnet = false;
	/// <summary>
	/// 这是一个标记，判断是否被点击了以上的道具
	/// </summary>
	public bool isStoneToGoldIng = false;
	public bool isReleaseSuperIng = false;
	public bool isReleaseMagnetIng = false;
	/// <summary>
	/// 保护需要的参数
	/// </summary>
	public bool isProtecting = false;
	public float lastCarPositionX = 0f;
	public bool isLast= false;
	
	/// 超级的参数
	/// </summary>
	public bool super = false;
	/// <summary>
	/// 吸金的参数
	/// </summary>
	public bool magnet = false;
	public bool awardLevel = false;
	/// <summary>
	/// 超级跳
	/// </summary>
	public bool canThirdJump = false;
	/// <summary>
	/// 判断死亡后点击飞行和复活
	/// </summary>
	public bool isDead = false;
	/// <summary>
	/// 飞到过关副本以及最后落下的位置
	/// </summary>
	public float reLifePointX = 0f;
	public float reLifePointY = 0f;
	/// <summary>
	/// 车飞行到路面上 的位置是0
	/// </summary>
	public bool carFlyDeadDone = false;
	/// <summary>
	/// 汽车击中boss爆炸炸死后飞行到pig的位置
	/// </summary>
	public float carFlyDeadPositionX = 0f;
	/// <summary>
	/// 汽车死亡飞行时候行走的距离
	/// </summary>
	public float carFlyDistance = 0f;
	/// <summary>
	/// 死亡飞行最后停下的速度，飞行的速度
	/// </summary>
	public float targetSpeedX = 0f;

	/// <summary>
	/// 开始下级场景的加速，改变地图背景，，显示下级场景，显示过气云彩在飞行初期
	/// </summary>
	public bool isMidScene = false;
	/// <summary>
	/// 切换到下一场景最最重要的属性，飞行初期加上的均速
	/// </summary>
	public float changeSceneAddVelocity = 0.0f;
	/// <summary>
	/// 过场景的次数
	/// </summary>
	public int throughMidScenetimes = 0;
	/// <summary>
	/// 过关初期增加的速度 补偿 本行过关初期减速度参数设置设置为11.7
	/// </summary>
	public float changeSceneAddSpeed = 0.0f;

	/// <summary>
	/// 上一背景地图的位置
	/// </summary>
	public float CHANGE_SCENE_SPEED  = 0.0f;

	/// <summary>
	/// 是否停止吃金币
	/// </summary>
	public bool isStopEatCorn = false;

	/// <summary>
	/// 克服飞行后的边缘检测问题，飞行状态时的参数
	/// </summary>
	public bool dontFallDownCarFly = false;
	

	/// <summary>
	/// 车跳跃参数
	/// </summary>
	public float jumpVelocity = 19f;
	
	/// <summary>
	/// 车小角度阻力参数 在黄油面上参数为25
	/// </summary>
	public int angleDragSmall = 30;
	
	/// <summary>
	/// 车最大速度参数
	/// </summary>
	public float maxSpeed = 13.37f;
	
	/// <summary>
	/// 汽车当前的速度
	/// </summary>
	public float carCurrentVelocity = 0.0f;
	
	/// <summary>
	/// 汽车允许跳跃的次数
	/// </summary>
	public int jumpTimes = 0;
	/// <summary>
	/// 这个变量用于控制轮子的速度，比较fire小的时候将他设置为true
	/// 此时停止吃金币道具然后把carMove中的IsStopJump设置为true
	/// </summary>
	public bool isStopJump = false;
	
	/// <summary>
	/// 汽车允许飞行的次数
	/// </summary>
	public int flyTimes = 0;
	
	/// <summary>
	/// 汽车被boss一次打时停留时间变量，想要几次就填几次，一次是2.5s
	/// </summary>
	public int stopBossTimes = 0;
	
	/// <summary>
	/// 优化点击跳跃和道具跳跃 当飞行结束为false 飞行开始为true
	/// </summary>
	public bool isFlying = false;
	/// <summary>
	/// 飞行道具为true
	/// </summary>
	public bool  isExtraPropFlying = false;
	/// <summary>
	/// 飞行加速度结决定飞行时间
	/// </summary>
	public bool isAccFly = true;
	public bool isAccFull = true;
	/// <summary>
	/// 点击胜利按钮，玩家复活步掉下去
	/// </summary>
	public bool isBuyLife = false;

	/**
	 * 是否复活车辆飞行
	 * */
	public bool isReLifeCarFly = false;

	/// <summary>
	/// 汽车摔倒的固定时间为2.5s
	/// </summary>
	public float initCarHitFlowerTime = 2.5f;
	
	/// <summary>
	/// 轮子反转然后被托起的时间5S
	/// </summary>
	public float initWheelHitStoneTime = 5.0f;
	
	/// <summary>
	/// 轮子触石头发生减速到0.7的初始值时间0.5s
	/// </summary>
	public float initCarHitStoneKeepSlowTime = 0.5f;
	
	/// <summary>
	/// 轮子触石头发生减速到0.7的初始值
	/// </summary>
	public float initCarHitStoneKeepSlowVelocity = 0.7f;
	
	/// <summary>
	/// 汽车飞行的初始值
	/// </summary>
	public float initCarFlyTime = 5.0f;
	
	/// <summary>
	/// 飞行技能飞行开个技能
	/// </summary>
	public float playerSkill_flyTime = 0.0f;
	
	/// <summary>
	/// 增加汽车撞击后恢复的时间
	/// </summary>
	public float reduceCarSkill_pauseTime = 0.0f;
	
	/// <summary>
	/// 减少轮子与障碍物的小碰撞
	/// </summary>
	public float reduceWheelSkill_pauseTime = 0.0f;
	
	/// <summary>
	/// 增加道具对金币的吸附范围
	/// </summary>
	public float attractCornSkillArrange = 0.0f;
	
	/// <summary>
	/// 夜间行驶技能
	/// </summary>
	public bool lightSkillBuff = false;
	
	/// <summary>
	/// 减少boss电击车辆的次数
	/// </summary>
	public int shockBuffSkillTimes = 0;
	
	/// <summary>
	/// 增加boss保护一定时间
	/// </summary>
	public int shelterSkillBossBuff = 0;
	
	/// <summary>
	/// 增加汤量
	/// </summary>
	public int petrolSkill = 0;
	
	/// <summary>
	/// 增加保护汤数量
	/// </summary>
	public int protectorSkillCorn = 0;
	
	/// <summary>
	/// 飞行道具 增加的飞行时间
	/// </summary>
	public float playerProp_flyTime = 0.0f;
	
	/// <summary>
	/// 撞击汽车后的恢复时间 1:不增加，小于1减少时间0.5:变为原来的0.5倍 大于1增加时间 2变为原来的2倍
	/// </summary>
	public float reduceCarProp_pauseTime = 1f;
	
	/// <summary>
	/// 撞击轮子后的恢复时间
	/// </summary>
	public float reduceWheelProp_pauseTime = 0.0f;
	
	/// <summary>
	/// 汤量
	/// </summary>
	public int petrolProp = 0;
	
	/// <summary>
	/// 保护汤
	/// </summary>
	public int protectorPropCorn = 0;
	
	/// <summary>
	/// 吸附范围
	/// </summary>
	public int attractCornLevel = 0;
	/// <summary>
	/// 复活清除 购买加速
	/// </summary>
	public bool cleanBtcAcc = false;

	/// <summary>
	/// The private constructor forces all access through GetInstance.
	/// </summary>
	private CarConfig ()
	{
	}

	public static CarConfig GetInstance ()
	{
		if (car == null) {
			car = new CarConfig();
		}

		return car;
	}
	
	/// <summary>
	/// 飞行道具 飞行的总时间计算得到 目前都是改变5s的时间 初始化为3s
	/// </summary>
	/// <returns>The time.</returns>
	public float FlyTime()
	{
		// The skill time and the base time are scaled by the prop factor and added to the base.
		// For example, base 3, skill 1 and prop 0.5 give 3 + 4 × 0.5 = 5 seconds. With the prop at
		// 0, only the base time is returned.
		return initCarFlyTime + (playerSkill_flyTime + initCarFlyTime)*playerProp_flyTime ;
	}
	
	/// <summary>
	/// 计算大碰撞摔倒2.5s后多少秒恢复行驶
	/// </summary>
	/// <returns>The rebuild big pause time.</returns>
	public float ReduceBigPauseTime()
	{
		// The skill time is added to the 2.5 s fall and the sum is scaled by the prop factor. For
		// example, (0 + 2.5) × 0.5 = 1.25 s, and a factor of 1 leaves the time unchanged.
		return (reduceCarSkill_pauseTime + initCarHitFlowerTime)*reduceCarProp_pauseTime;

	}
	
	/// <summary>
	/// 速度0.7+0.3*技能*道具
	/// </summary>
	/// <returns>The rebuild small pause velocity.</returns>
	public float ReduceSmallPauseVelocity()
	{
		// Skill and prop each restore part of the missing 30% of speed. For example, 0.7 + 0.3 ×
		// 0.5 + 0.3 × 0.5 = 1.0. The result is not clamped, so sums above 1 give speeds above
		// full.
		return  initCarHitStoneKeepSlowVelocity + (1-initCarHitStoneKeepSlowVelocity)*reduceWheelSkill_pauseTime
			+ (1-initCarHitStoneKeepSlowVelocity)*reduceWheelProp_pauseTime;
	}

	/// <summary>
	/// 前小轮碰撞障碍物反转后的再拉上去初始值5s
	/// </summary>
	/// <returns>The rebuild small pause time.</returns>
	public float ReduceSmallPauseTime()
	{	
		return initWheelHitStoneTime;
	}

	/// <summary>
	/// These totals are simply skill plus prop for each value.
	/// </summary>
	public int ShockTimes()
	{
		return shockBuffSkillTimes + shockPropTimes;
	}

	public int ShelterBoss()
	{
		return shelterSkillBossBuff + shelterPropBossBuff;
	}

	public int Petrol()
	{
		return petrolSkill + petrolProp;
	}

	public int ProtectorCorn()
	{
		return protectorSkillCorn + protectorPropCorn;
	}
	
	/// <summary>
	/// 清除飞行道具和技能使用次数
	/// </summary>
	public void CleanUsedPropTimes()
	{
		
		deathAndFly = false;
		isStopLoadLand = false;
		dropCliffAndBossInGame = false;
		isHitBabyPigAgain = false;
		currentCarVelocityX = 0f;
		isHitByFire = false;
		isClickJump = false;
		canNotClickSkillBtnAcc = false;
		isHittingObstacleOrEnemy = false;
		exitAwardLevel = false;
		relifeShowCliffLand = false;
		carCanWalkOnTheCliff = false;
		isClickBthToFly = false;
		carFlyDeadDone = false;
		carFlyDeadPositionX = 0f;
		carFlyDistance = 0f;
		targetSpeedX = 0f;
		
		
		isMidScene = false;
		isStopEatCorn = false;
		dontFallDownCarFly = false;
		isExtraPropFlying = false;
		carCurrentVelocity = 0f;
		
		changeSceneAddSpeed = 0f;
		jumpTimes = 0;
		flyTimes = 0;
		stopBossTimes = 0;
		isStopJump = false;
		
		isStoneToGold = false;
		isReleaseSuper = false;
		isReleaseMagnet = false;
		
		isStoneToGoldIng = false;
		isReleaseSuperIng = false;
		isReleaseMagnetIng = false;
		
		isProtecting = false;
		lastCarPositionX = 0f;
		isLast = false;
		super = false;
		magnet = false;
		awardLevel = false;
		canThirdJump = false;
		
		isFlying = false;
	}

	/// <summary>
	/// 清除通过场景多少次
	/// </summary>
	public void CleanThroughMidScene()
	{
		throughMidScenetimes = 0;

	}

	/// <summary>
	/// Full reset to starting values. jumpVelocity becomes 25 here instead of its field default of
	/// 19, and initCarFlyTime becomes 3 instead of 5, so values before and after the first ClearAll
	/// differ.
	/// </summary>
	public void ClearAll ()
	{
		
		deathAndFly = false;
		isStopLoadLand = false;
		dropCliffAndBossInGame = false;
		isHitBabyPigAgain = false;
		currentCarVelocityX = 0f;
		isHitByFire = false;
		isClickJump = false;
		canNotClickSkillBtnAcc = false;
		isHittingObstacleOrEnemy = false;
		exitAwardLevel = false;
		relifeShowCliffLand = false;
		carCanWalkOnTheCliff = false;
		
		isStoneToGold = false;
		isReleaseSuper = false;
		isReleaseMagnet = false;
		
		isStoneToGoldIng = false;
		isReleaseSuperIng = false;
		isReleaseMagnetIng = false;
		
		isProtecting = false;
		lastCarPositionX = 0f;
		isLast = false;
		super = false;
		magnet = false;
		awardLevel = false;
		canThirdJump = false;

		canThirdJump = false;
		isClickBthToFly = false;
		reLifePointX = 0f;
		reLifePointY = 0f;
		isDead = false;

		carFlyDeadDone = false;
		carFlyDeadPositionX = 0f;
		carFlyDistance = 0f;
		targetSpeedX = 0f;
		
		isMidScene = false;
		isStopEatCorn = false;
		dontFallDownCarFly = false;
		isExtraPropFlying = false;
		carCurrentVelocity = 0f;
		// The static reference is dropped, so the next GetInstance makes a new object with the
		// field defaults. The assignments that follow only touch the old object.
		car = null;
		driverIcon = null;
		carIcon = null;
		wheelIcon = null;

		/**
		 * 过场景从初始设置
		 * */
		isStopJump = false;
		isFlying = false;
		isAccFly = true;
		changeSceneAddVelocity = 0.0f;
		throughMidScenetimes = 0;
		changeSceneAddSpeed = 0.0f;
		// 上一背景地图的位置
		CHANGE_SCENE_SPEED  = 0.0f;
		

		/**
		 * 车开始设置
		 * */
		jumpVelocity = 25f;
		angleDragSmall = 30;
		tempSpeedX = 0;
		lifeCount = 0;
		maxSpeed = 13.37f;
		jumpTimes = 0;
		flyTimes = 0;
		stopBossTimes = 0;
		isBuyLife = false;
		isReLifeCarFly = false;

		/**
		 * 技能参数
		 * */
		initCarHitFlowerTime = 2.5f;
		initWheelHitStoneTime = 5.0f;
		initCarHitStoneKeepSlowTime = 0.5f;
		initCarHitStoneKeepSlowVelocity = 0.7f;
		initCarFlyTime = 3.0f;
		playerSkill_flyTime = 0.0f;
		reduceCarSkill_pauseTime = 0.0f;
		reduceWheelSkill_pauseTime = 0.0f;
		attractCornSkillArrange = 0.0f;
		lightSkillBuff = false;
		shockBuffSkillTimes = 0;
		shelterSkillBossBuff = 0;
		petrolSkill = 0;
		protectorSkillCorn = 0;
		playerProp_flyTime = 0.0f;
		reduceCarProp_pauseTime = 1f;
		reduceWheelProp_pauseTime = 0.0f;
		lightPropBuff = false;
		shockPropTimes  = 0;
		shelterPropBossBuff = 0;
		petrolProp = 0;
		protectorPropCorn = 0;
		attractCornLevel = 0;
		cleanBtcAcc = false;
	}
	

}
