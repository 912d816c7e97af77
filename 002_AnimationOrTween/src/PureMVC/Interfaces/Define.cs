/*
 * Declares a command interface in PureMVC.Interfaces, then puts a binary read/write parser
 * contract and many enumerations in the global namespace. Most enums set their first value
 * explicitly and let later members count up by one. Some enums give two members the same value, so
 * stored integers must match these declarations exactly.
 */
using UnityEngine;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// Execute takes the notification and returns nothing, so any result comes from the call's side
    /// effects.
    /// </summary>
    public interface ICommand
    {
        void Execute(INotification notification);
    }
}

public enum PayPlatformType
{
    None = 0,
    WeChat,
    ZhiFuBao,
    Message,
    ChinaMobileMessage,
    ChinaTelecomMessage,
    ChinaUnicomMessage,
    /// <summary>
    /// These aliases equal WeChat (1) and ZhiFuBao (2), so a switch cannot list both names of one
    /// value.
    /// </summary>
    WEIXIN = WeChat,
    ZHIFUBAO = ZhiFuBao,
}

public enum SceneLandType
{
    Land0,
    Land1,
    Land2,
    Land3,
    Land4,
    Land5,
    Land6,
}

public enum GiftBag_Type
{
    /// <summary>
    /// Values count up from 0, so GIFTBAG_GAME is 4.
    /// </summary>
    GIFTBAG_FIRSTTOPUP,
    GIFTBAG_GREAT,
    GIFTBAG_TOPUP,
    GIFTBAG_UPGRADE,
    GIFTBAG_GAME,
}

public enum RewardDrop_Type
{
    /// <summary>
    /// Numbered 1 to 6; a default-initialised field holds 0, which has no name here.
    /// </summary>
    REWARDDROP_ROLE=1,
    REWARDDROP_CAR=2,
    REWARDDROP_PET=3,
    REWARDDROP_PROP=4,
    REWARDDROP_CORN=5,
    REWARDDROP_DIAMOND=6,
}

public enum Mail_type
{
    SYSTEM,//0
	WORSHIP,//1
	PK,//2
	PK_GIFT,//3
	APPLY_FRIEND,//4
	FRIEND_ACCEPT,//5
	RANIKNG,//6
	PKRESULT,//7
	GROUP_SWITCH,//8
	SYSTEM_AWARD,//9
}

/// <summary>
/// Values cross this interface as object, so callers cast ReadByte's result and pass boxed values
/// to WriteByte.
/// </summary>
public interface IByteParser
{
    object ReadByte(System.IO.BinaryReader bytes);
    void WriteByte(System.IO.BinaryWriter bytes, object value);
}


public enum state_type
{
	/// <summary>
	/// Only state_wait is fixed, so adding a member shifts every later value; state_Fire is 11.
	/// </summary>
	state_wait=0,
	state_normalAct,
	state_hitedCar,
	state_destroyed,
	state_animPlaying,
	state_flowerPressed,
    state_MeetSun,
    state_InMidScene,
    state_ExitMidScene,
    state_Track,
    state_Lock,
    state_Fire
}

//runAnimation时候的方向类型
public enum CurrentDirection_Type
{
    FROMRIGHTTOLEFT=0,
    FROMLEFTTORIGHT=1
}

public enum Background_type
{
    Dusk_bg = 0,//黄昏背景
    Night_bg = 1,//黑夜背景
    Ground_bg = 2,//第一关背景
    Rain_bg = 3,//第一关背景
}
public enum Land_type
{
    Dusk_land = 0,//黄昏中景
    Night_land = 1,//黑夜中景
    Ground_land = 2,//第一关中景32
    Rain_land = 3,//第一关中景42
    MidScene_Land = 4,
}

public enum Skill_type
{
	/// <summary>
	/// Driver and Car share the numbers used in Upgrade_type and Prop_type, and Wheel matches
	/// Prop_type's wheel.
	/// </summary>
	Driver=1,
	Car=2,
	Wheel=3,
    Attract = 4,
}

public enum Upgrade_type
{
	Driver=1,
	Car=2,
}
//道具类型
public enum Prop_type{
	driver=1,
	car=2,
	wheel=3,
    buff = 4,
}

public enum LANDTYPE
{
    /// <summary>
    /// Starts at 1, so SIXTH is 6, while SceneLandType counts from Land0 at 0.
    /// </summary>
    FIRST = 1,
    SECOND,
    THIRD,
    FOURTH,
    FIFTH,
    SIXTH,
}

public enum Buff_type{
	/// <summary>
	/// Buff values run from 40001 to 40005 instead of starting at a small number.
	/// </summary>
	CarLight=40001,		//小车发光
	Shock=40002,		//震波
	StopBoss=40003,		//停止BOSS
    Fly = 40004,        //飞行buff
    ProtectCorn = 40005,
}

public enum BossWarningStatus
{
	show=1,		//显示BOSS预警
	shake=2,	//晃动BOSS预警
	disappear=3,//消失BOSS预警
}

public enum Status_type{
	waitStatus=0,	//等待状态
    normalStatus,	//正常状态
    accStatus,		//加速状态
	hitCarStatus,	//撞车状态
	destoryStatus,	//出屏幕销毁状态
    hitBossStatus,	//撞上BOSS
	pressedStatus,
}

//ExtraProp
public enum ExtraPropType{
	/// <summary>
	/// Counting from 1 makes protectCorn 14.
	/// </summary>
	carFly200=1,
    carFly500,
	carFly700,		
	corn200,		
	corn350,		
	corn650,
	doubleCorn,		
	diamond,		
	absorbAllCorn,	
	carLight,
	shock,
	stopBoss,
    Flying,
    protectCorn,
}

public enum RandomEventType
{
    Buff = 1,
    Corn,
    Diamond,
    Status	
}

public enum RandomCornType
{
    Corn200 = 1,
    Corn350,
    Corn650,
}

public enum RandomDiamondType
{
    Diamond = 1,
}

//巡逻者
public enum PatrolType{
    Earth = 1,
    Ground = 2,
}

//幸运蛋
public enum LuckyEggType
{
    /// <summary>
    /// Counting from 1 makes CarDeadFly1000m 17.
    /// </summary>
    ScoreOnePointFive = 1,
    ScoreTwo,
    CornOnePointFive,
    CornTwo,
    CornThree,
    CarFly200m,
    CarFly400m,
    CarFly600m,
    CarFly800m,
    CarFly1000m,
    CarFly1500m,
    CarFly3000m,
    CarDeadFly200m,
    CarDeadFly400m,
    CarDeadFly600m,
    CarDeadFly800m,
    CarDeadFly1000m,
}

public enum CURRENTWARNING_TYPE
{
    SUNWARINING = 0,
    PIGWARINING = 1,
    FROSTWARNING = 2,
    CLOUNDWARNING = 3,
}

/// <summary>
/// 掉落物品类型
/// </summary>
public enum RandomStatusType
{
    /// <summary>
    /// These numbers differ from ExtraPropType's, where doubleCorn is 7, so a direct cast between
    /// the two enums changes meaning.
    /// </summary>
    DoubleCorn = 1,
    AbsorbAllCorn,
    CarFly200,
    CarFly500,
    CarFly700,
}

/// <summary>
/// 关卡小车飞行类型
/// </summary>
public enum LevelCarFlyType
{
    extraFly = 1,
    normalFly = 2,
    buffFly = 3,
}
