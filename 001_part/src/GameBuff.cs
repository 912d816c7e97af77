/*
 * Process-wide state for in-game props: whether each prop is owned for this run, durations set by
 * props, used flags and a per-run state byte. BoughtGameBuff and RefreshCurrentBuffCountAndStatus
 * map prop ids 40004 to 40009 onto the owned flags and apply each prop's first skill through
 * SkillEffectFactory. The clearing methods reset different subsets, and ClearAll also drops the
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBuff  {

	private static GameBuff buff = null;

	public bool absorbAllCorns = false;//获取当前吸走屏幕内金币
	public float flyCarTimeByProp = 0.0f;//飞行汽车的时间，完全通过道具设置时间

	public bool startGameFlyCar = false;//初始飞行汽车
	public float startGameFlyCarTimeByProp = 0.0f;//通过道具来设定的时间
	public bool isUsedStartGameFlyCar = false;

	public bool deathFlyCar = false;//死亡飞行汽车
	public float deathFlyCarTimeByProp = 0.0f;//通过道具来设定的时间
	public bool isUsedDeathFlyCar = false;

	public bool superProtect = false;//超级保护汽车
	public bool isUsedSuperProtect = false;

	public bool superFlyCar = false;//超级飞行汽车
	public float superFlyCarTimeByProp = 0.0f;//通过道具来设定的时间
	public bool isusedSuperFlyCar = false;

	public bool finialFlyCar = false;//终点飞行汽车
	public float finialFlyCarTimeByProp = 0.0f;//通过道具来设定的时间
	public bool isUsedFinialFlyCar = false;
	public bool finialedFlyCar = false;//终点可以实现飞行
	public bool anotherPlayer = false;//另外玩家帮我
	public bool isUsedAnotherPlayer = false;
	public bool isAnotherPlayerToShowCliffCloud = false;
	
	public bool stoneToGoldInGame = false;//石头金币化
	public int stoneToGoldIDInGame = 0;//石头金币化
	public float flyCarTimeInGame = 0.0f;//飞行汽车
	
	public bool magnetInGame = false;//磁铁
	public float magnetTimeInGame = 0.0f;


	public bool superInGame = false;//超级化
	public float superTimeInGame = 0.0f;
	
	public bool protectInGame = false;//保护单

	//存储每局游戏道具是否触发过
	public byte startGameFlyCarState = 0;
	public byte deathFlyCarState = 0;
	public byte superProtectState = 0;
	public byte superFlyCarState = 0;
	public byte finialFlyCarState = 0;
	public byte anotherPlayerState = 0;


	/// <summary>
	/// Created on first call; after ClearAll sets buff to null, the next call returns a fresh
	/// instance with default values.
	/// </summary>
	public static GameBuff GetInstance ()
	{
		if (buff == null) {
			buff = new GameBuff();
		}
		return buff;
	}

	/// <summary>
	/// 购买道具
	/// </summary>
	public void BoughtGameBuff(int propId,bool value)
	{
		// An unknown id changes no flag but still reaches the skill step below.
		switch (propId) {
		case 40004:
			this.startGameFlyCar = value;
			break;
		case 40005:
			this.deathFlyCar = value;
			break;
		case 40006:
			this.superProtect = value;
			break;
		case 40007:
			this.superFlyCar = value;
			break;
		case 40008:
			this.finialFlyCar = value;
			break;
		case 40009:
			this.anotherPlayer = value;
			break;
		default :
			break;
		}

		// The prop's first skill id is applied even when value is false.
		SkillEffectFactory factory = new SkillEffectFactory();
		factory.SetEffectValueProp(NewPropParseXML.GetPropById(propId).skillIds[0]);

	}
	
	/// <summary>
	///刷新当前玩家buff的数量
	/// </summary>
	public void RefreshCurrentBuffCountAndStatus()
	{
		// Maps prop id to owned count. A count above 0 sets the flag true, and 0 or less sets it
		// false: for example, {40005:2, 40008:0} makes deathFlyCar true and finialFlyCar false.
		Dictionary<int,int>buffDict = UserInfos.GetInstance ().buffDictId;
		List<int> buffIds = new List<int> (buffDict.Keys);
		int buffId = 0;
		for(int i = 0;i<buffIds.Count;i++)	
		{
			buffId = buffIds[i];
			
			switch (buffId) {
			case 40004:
				if(buffDict[buffId] > 0)
				{
					this.startGameFlyCar = true;
				}else
				{
					this.startGameFlyCar = false;
				}
				break;
			case 40005:
				if(buffDict[buffId] > 0)
				{
					this.deathFlyCar = true;
				}else
				{
					this.deathFlyCar = false;
				}
				break;
			case 40006:
				if(buffDict[buffId] > 0)
				{
					this.superProtect = true;
				}else
				{
					this.superProtect = false;
				}
				break;
			case 40007:
				if(buffDict[buffId] > 0)
				{
					this.superFlyCar = true;
				}else
				{
					this.superFlyCar = false;
				}
				break;
			case 40008:
				if(buffDict[buffId] > 0)
				{
					this.finialFlyCar = true;
				}else
				{
					this.finialFlyCar = false;
				}
				break;
			case 40009:
				if(buffDict[buffId] > 0)
				{
					this.anotherPlayer = true;
				}else
				{
					this.anotherPlayer = false;
				}
				break;
			default :
				break;
			}
			
			// The skill is applied for every id in the dictionary, including ids outside the
			// switch and ids whose count is 0.
			SkillEffectFactory factory = new SkillEffectFactory();
			factory.SetEffectValueProp(NewPropParseXML.GetPropById(buffId).skillIds[0]);
		}
		
	}

	/// <summary>
	/// Resets owned flags, used flags, durations and in-game effects, but keeps the per-run state
	/// bytes and the instance itself.
	/// </summary>
	public void CleanBuffStatus()
	{
		superFlyCarTimeByProp = 0.0f;
		startGameFlyCarTimeByProp = 0.0f;
		magnetTimeInGame = 0.0f;
		superTimeInGame = 0.0f;
		finialFlyCarTimeByProp = 0;
		flyCarTimeByProp = 0;

		startGameFlyCar = false;
		isUsedStartGameFlyCar = false;
		deathFlyCar = false;
		isUsedDeathFlyCar = false;
		superProtect = false;
		isUsedSuperProtect = false;
		superFlyCar = false;
		isusedSuperFlyCar = false;
		finialFlyCar = false;
		deathFlyCarTimeByProp = 0.0f;
		isUsedFinialFlyCar = false;
		finialedFlyCar = false;
		anotherPlayer = false;
		isUsedAnotherPlayer = false;
		isAnotherPlayerToShowCliffCloud = false;

		stoneToGoldInGame = false;
		stoneToGoldIDInGame = 0;
		flyCarTimeInGame = 0.0f;
		magnetInGame = false;
		superInGame = false;
		protectInGame = false;

	}

	/// <summary>
	/// Resets only the per-run state bytes, leaving ownership and durations untouched.
	/// </summary>
	public void CleanGameBuffUseTimes()
	{
		startGameFlyCarState = 0;
		deathFlyCarState = 0;
		superProtectState = 0;
		superFlyCarState = 0;
		finialFlyCarState = 0;
		anotherPlayerState = 0;
	
	}

	public void ClearAll()
	{
		superFlyCarTimeByProp = 0.0f;
		startGameFlyCarTimeByProp = 0.0f;
		magnetTimeInGame = 0.0f;
		superTimeInGame = 0.0f;
		finialFlyCarTimeByProp = 0;
		flyCarTimeByProp = 0;

		
		startGameFlyCar = false;
		isUsedStartGameFlyCar = false;
		deathFlyCar = false;
		isUsedDeathFlyCar = false;
		superProtect = false;
		isUsedSuperProtect = false;
		superFlyCar = false;
		isusedSuperFlyCar = false;
		finialFlyCar = false;
		deathFlyCarTimeByProp = 0.0f;
		isUsedFinialFlyCar = false;
		finialedFlyCar = false;
		anotherPlayer = false;
		isUsedAnotherPlayer = false;
		isAnotherPlayerToShowCliffCloud = false;
		
		stoneToGoldInGame = false;
		stoneToGoldIDInGame = 0;
		flyCarTimeInGame = 0.0f;
		magnetInGame = false;
		superInGame = false;
		protectInGame = false;

		// Code still holding the old reference keeps the old object; only later GetInstance calls
		// see a new one.
		buff = null;
	}

}
