/*
 * Holds one shared, lazily created record of the player's session: login profile and currencies,
 * owned equipment and buffs, flags for the current round, sign-in, mail, pets, rankings and gift
 * lists. Server results come in through InitPlayerProperty, PlayerHadEquipment and the buff
 * methods. The buff methods upsert into tempPlayerPropVO, buffDictId and related dictionaries, and
 * screens read the data back through the ownership checks and the in-place sort helpers. Changing
 * a prop's grade recomputes the role and car values in SkillConfig from the growth tables. The
 * three reset methods cover different scopes: CleadOnceUserInfo clears one round, CleanUserInfo
 * also clears profile fields, and ClearAll clears everything and drops the singleton. Several
 * lists, such as tempPlayerPropVO, mailList and tempResultList, start null and must be assigned
 * before the methods that scan them run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserInfos
{
    /// <summary>
    /// Backing field for the shared instance. GetInstance fills it on first use, and ClearAll sets
    /// it back to null, so the next GetInstance returns a new object with every field at its
    /// initializer.
    /// </summary>
    private static UserInfos userInfo = null;
    public bool isRestartGame = false; //是否点击重新玩
    public bool isNewPlayer = false; //是否是新手引导界面
    public bool isClickPayBtn = false; //是否点击了去购买页面
    public int recordCurrentOpenBuyLifeWindow; // 1：gameOver界面购买生命的窗口 2:GameMgr中打开购买生命的窗口
    public bool isClickReturnBtnWhenGaming = false; //是否点击了返回大厅按钮
    public bool moveCameraFollewCarWhenAwardLevelFinished = false; //判断奖励关卡是否完成 用于摄像机是否跟链车辆之后的移动
    public bool canNotJumpWhenAwardLevel = false; //判断奖励关卡是否完成 用于车辆是否跳跃之后的移动


    //////////////////////////////////主角二次成长相关//////////////////////////////////

    public byte driverLevelSever { get; set; } //司机等级
    public byte carLevelSever { get; set; } //车辆等级
    public byte wheelLevelSever { get; set; } //车轮等级
    public byte attractLevelSever { get; set; } //吸星等级

    public byte driverSkillId { get; set; } //司机技能Id
    public byte carSkillId { get; set; } //车辆技能Id
    public byte wheelSkillId { get; set; } //车轮技能Id
    public byte attractSkillId { get; set; } //吸星技能Id

    public string driverSkillLevel { get; set; } //司机技能
    public string carSkillLevel { get; set; } //车辆技能
    public string wheelSkillLevel { get; set; } //车轮技能
    public string attractSkillLevel { get; set; } //吸星技能

    public string driverSkillDescribe { get; set; } //司机技能等级描述
    public string carSkillDescribe { get; set; } //车辆技能等级描述
    public string wheelSkillDescribe { get; set; } //车轮技能等级描述
    public string attractSkillDescribe { get; set; } //吸星技能等级描述

    //////////////////////////////////角色相关//////////////////////////////////
    public int propNowId { get; set; } //道具ID
    public int driverNowPropId { get; set; } //司机当前ID
    public int carNowPropId { get; set; } //车辆当前ID
    public int tempCarNowPropId = 0; //临时车辆ID
    public int wheelNowPropId { get; set; } //车轮当前ID
    public int buffNowPropId { get; set; } //Buff当前ID
    public int hasBuyedPropId { get; set; } // Buff已购买 PropId

    public int buffNum { get; set; } //已购 Buff 的数量
    public int PlayPetNowId { get; set; } //宠物当前ID
    public bool isDropCliff = false; //掉悬崖以后停止一段时间 此时允许起跳 （boss关内掉悬崖例外）
    /// <summary>
    /// All three reset methods put grep and doubleCornStatus back to 1.
    /// </summary>
    public int grep = 1; //抓积分的数目，由游戏buff和角色技能共同控制
    public int doubleCornStatus = 1; //单局游戏内金币乘倍状态，0为不翻倍，1为双倍，2为三倍
    ////////////////签到信息处理///////////////

    public byte signInMonth { get; set; } //当前月份
    public byte signInDaysOfMonth { get; set; } //本月总共的签到天数
    public byte signInCount { get; set; } //本月累计签到次数
    public byte signInTodayState { get; set; } //今日的签到状态，1已签到
    public byte signInFirstLogin { get; set; } //1代表7天签到登录记录（活动未开始）
    public bool IsShowSiginIn { get; set; }
    public Dictionary<byte, int> fromServerDict { get; set; } //签到关

    //////////////////////////////////角色相关//////////////////////////////////
    public short propStatus = 0;
    public List<int> tempInUsePropList = null;
    public int usingPropID = 0;

    public static UserInfos GetInstance() //理解成为 C 语言中的结构体
    {
        // The instance is built on the first call and built again after ClearAll has nulled
        // userInfo. Callers that kept the old reference still hold the cleared object.
        if (null == userInfo)
        {
            userInfo = new UserInfos();
        }
        return userInfo;
    }

    /// <summary>
    /// Cached owned props with count, equip flag and grade. It starts null here, so it must be
    /// assigned before buyedProp, PlayerHadEquipment, SetDeafultEquipment, FinishGameRefreshBuffNum
    /// or the grade updates run. AddBuffIntoTempPlayerPropVO and AddBuyedProp2List skip their work
    /// when it is null.
    /// </summary>
    public List<PlayerPropVO> tempPlayerPropVO { get; set; }

    public bool buyedProp(int propid)
    {
        // Returns true if any entry for propid has a positive count. An entry with count 0 does
        // not stop the scan, so a later entry with the same id can still give true.
        for (int i = 0; i < tempPlayerPropVO.Count; i++)
        {
            if (tempPlayerPropVO[i].propId == propid)
            {
                if (tempPlayerPropVO[i].count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsBuyedPet(int PetId)
    {
        // Ownership here is just presence in buyPlayerPetList; PetIsPromote also needs
        // promoteState 1.
        for (int i = 0; i < buyPlayerPetList.Count; i++)
        {
            if (buyPlayerPetList[i].petId == PetId)
            {
                return true;
            }
        }
        return false;
    }

    public bool PetIsPromote(int PetId)
    {
        bool tPromote = false;
        int Count = buyPlayerPetList.Count;
        // Stops at the first entry for PetId whose promoteState is 1. Any other state, or a pet
        // that is absent, gives false.
        for (int i = 0; i < Count; i++)
        {
            if (buyPlayerPetList[i].petId == PetId)
            {
                if (buyPlayerPetList[i].promoteState == 1)
                {
                    tPromote = true;
                    break;
                }
            }
        }
        return tPromote;
    }

    public UIAtlas ShowRewardAtlas(int type)
    {
        UIAtlas mShowAtlas = null;
        // Types 5 and 6 load the same atlas. Any other type leaves the result null, and
        // Resources.Load also gives null when no UIAtlas exists at the path.
        switch (type)
        {
            case 1:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/Driver/DriverAtlas", typeof(UIAtlas));
                break;
            case 2:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/Car/CarAtlas", typeof(UIAtlas));
                break;
            case 3:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/Pet/PetIconViewAtlas", typeof(UIAtlas));
                break;
            case 4:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/Buff/BuffAtlas", typeof(UIAtlas));
                break;
            case 5:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/CornDiamond/ShopCornAtlas", typeof(UIAtlas));
                break;
            case 6:
                mShowAtlas = (UIAtlas)Resources.Load("GameProp/CornDiamond/ShopCornAtlas", typeof(UIAtlas));
                break;
        }
        return mShowAtlas;
    }

    //添加已购买的额角色装备
    public List<int> driverCount = new List<int>();

    //添加已购买的额角色装备
    public List<int> carCount = new List<int>();

    //添加已购买的额角色装备
    public List<int> wheelCount = new List<int>();

    public void AddDriverEquip(int id)
    {
        // Appends id only if it is absent, so driverCount holds no duplicates. The empty-list
        // branch has the same effect the Contains check would.
        if (driverCount.Count == 0)
        {
            driverCount.Add(id);
        }
        else
        {
            if (driverCount.Contains(id))
            {
                return;
            }
            driverCount.Add(id);
        }
    }

    public List<Prop> driverList = new List<Prop>();
    public List<Prop> GetBuyedDriver()
    {
        // Rebuilds the shared driverList field from driverCount in insertion order. Each call
        // returns the same list object and overwrites what an earlier caller received. Ids are
        // resolved through NewPropParseXML.GetPropById.
        driverList.Clear();
        for (int i = 0; i < driverCount.Count; i++)
        {
            driverList.Add(NewPropParseXML.GetPropById(driverCount[i]));
        }
        return driverList;
    }

    //////////////给数组排序处理

    public List<int> OrderBuyedEquip(List<int> tempList)
    {
        // Selection sort in place by ascending value: pass i finds the index k of the smallest
        // remaining element and swaps it into slot i, and the same list is returned. Example: [30,
        // 10, 20] becomes [10, 30, 20] after pass 0 and [10, 20, 30] after pass 1.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        int temp;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j] < tempList[k])
                {
                    k = j;
                }
            }
            // After the inner loop j equals tempList.Count, so this test holds on every pass. When
            // k is still i, the swap exchanges an element with itself and changes nothing.
            if (k != j)
            {
                temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }


    public List<Prop> OrderBuyedPropEquip(List<Prop> tempList)
    {
        // Same in-place selection sort as OrderBuyedEquip, keyed on propId. Swaps can move an
        // element past others with the same id, so equal ids keep no fixed relative order.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j].propId < tempList[k].propId)
                {
                    k = j;
                }
            }
            if (k != j)
            {
                Prop temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }

    public List<AchievementVO> OrderBuyedAchievementEquip(List<AchievementVO> tempList)
    {
        // Same in-place selection sort, keyed on achievementId.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j].achievementId < tempList[k].achievementId)
                {
                    k = j;
                }
            }
            if (k != j)
            {
                AchievementVO temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }

    public List<GiftTopUpVO> OrderTopUpGiftBagList(List<GiftTopUpVO> tempList)
    {
        // Same in-place selection sort, keyed on TopupGiftId.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j].TopupGiftId < tempList[k].TopupGiftId)
                {
                    k = j;
                }
            }
            if (k != j)
            {
                GiftTopUpVO temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }

    public List<GiftUpgradeVO> OrdeUpgradeGiftBagList(List<GiftUpgradeVO> tempList)
    {
        // Same in-place selection sort, keyed on upgradeGiftId.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j].upgradeGiftId < tempList[k].upgradeGiftId)
                {
                    k = j;
                }
            }
            if (k != j)
            {
                GiftUpgradeVO temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }

    public List<GiftGameVO> OrderGameGiftBagList(List<GiftGameVO> tempList)
    {
        // Same in-place selection sort, keyed on gameGiftId.
        int i = 0;
        int j = 0; //循环变量
        int k = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            k = i;
            for (j = i + 1; j < tempList.Count; j++)
            {
                if (tempList[j].gameGiftId < tempList[k].gameGiftId)
                {
                    k = j;
                }
            }
            if (k != j)
            {
                GiftGameVO temp = tempList[i];
                tempList[i] = tempList[k];
                tempList[k] = temp;
            }
        }
        return tempList;
    }

    public void AddCarEquip(int id)
    {
        // Same duplicate-free append as AddDriverEquip, applied to carCount.
        if (carCount.Count == 0)
        {
            carCount.Add(id);
        }
        else
        {
            if (carCount.Contains(id))
            {
                return;
            }
            carCount.Add(id);
        }
    }

    public List<Prop> carList = new List<Prop>();

    public List<Prop> GetBuyedCar()
    {
        // Same rebuild as GetBuyedDriver, reading carCount into the shared carList.
        carList.Clear();
        for (int i = 0; i < carCount.Count; i++)
        {
            carList.Add(NewPropParseXML.GetPropById(carCount[i]));
        }
        return carList;
    }

    public void AddWheelEquip(int id)
    {
        // Same duplicate-free append as AddDriverEquip, applied to wheelCount.
        if (wheelCount.Count == 0)
        {
            wheelCount.Add(id);
        }
        else
        {
            if (wheelCount.Contains(id))
            {
                return;
            }
            wheelCount.Add(id);
        }
    }

    public List<Prop> wheelList = new List<Prop>();

    public List<Prop> GetBuyedWheel()
    {
        // Same rebuild as GetBuyedDriver, reading wheelCount into the shared wheelList.
        wheelList.Clear();
        for (int i = 0; i < wheelCount.Count; i++)
        {
            wheelList.Add(NewPropParseXML.GetPropById(wheelCount[i]));
        }
        return wheelList;
    }

    public void PlayerHadEquipment(HandleProp0Response result, int oldPropId)
    {
        // Walks the cache, resetting equip flags within the result's prop type and making sure the
        // result's prop is present. The cache must be non-null; on an empty cache the body never
        // runs, so nothing is added.
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            // Only items of the result's type change: the result takes its flag, and the others of
            // that type are unequipped.
            if (NewPropParseXML.GetPropById(vo.propId).propType == NewPropParseXML.GetPropById(result.propId).propType)
            {
                vo.isEquiped = vo.propId == result.propId ? result.isEquiped : (byte)0;
            }
            // This check runs inside the loop. If the result's prop is missing, the first pass
            // appends it with count 1, and later passes find it and only set hasBuyedPropId.
            // Because Count is re-read, the new entry is visited too. Example: cache [car A
            // equipped], result car B equipped: A gets 0, B is appended, then B's pass sets its
            // flag to result.isEquiped.
            if (IsEqual(result.propId))
            {
                hasBuyedPropId = result.propId;
            }
            else
            {
                PlayerPropVO vo1 = new PlayerPropVO();
                vo1.propId = result.propId;
                vo1.count = 1;
                vo1.isEquiped = result.isEquiped;
                GetInstance().tempPlayerPropVO.Add(vo1);
            }
        }
    }

    private bool IsEqual(int resultId)
    {
        // Presence test by propId. It keeps scanning after a match, so it always walks the whole
        // cache.
        bool b = false;
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            if (vo.propId == resultId)
            {
                b = true;
            }
        }
        return b;
    }

    public void SetDeafultEquipment()
    {
        // The first pass clears every flag, buffs included, so no stale flag survives. The second
        // pass sets the flag on entries matching the current driver, car and wheel ids. A current
        // id with no entry leaves that slot unequipped.
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            vo.isEquiped = (byte)0;
        }
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            if (vo.propId == driverNowPropId)
            {
                vo.isEquiped = (byte)1;
            }
            if (vo.propId == carNowPropId)
            {
                vo.isEquiped = (byte)1;
            }
            if (vo.propId == wheelNowPropId)
            {
                vo.isEquiped = (byte)1;
            }
        }
    }

    //存储商店道具购买成功的buff数量
    public Dictionary<int, int> buffDictId = new Dictionary<int, int>();
    public Dictionary<int, int> showBuffItemNum = new Dictionary<int, int>();
    
    public void ShowBuffItemInfo(Prop vo)
    {
        // Stores vo.count for the prop, replacing any earlier value rather than adding to it.
        if (!showBuffItemNum.ContainsKey(vo.propId))
        {
            showBuffItemNum.Add(vo.propId, vo.count);
        }
        else
            showBuffItemNum[vo.propId] = vo.count;
    }

    /// <summary>
    /// 添加Buff到缓存中
    /// </summary>
    /// <param name="vo">Buff数据对象</param>
    public void AddBuffIntoTempPlayerPropVO(PlayerPropVO vo)
    {
        // A null cache is skipped, so calls made before the list is assigned do nothing.
        if (tempPlayerPropVO == null)
        {
            return;
        }
        // Contains uses PlayerPropVO's equality. If it finds vo, the loop copies count and equip
        // flag onto every entry with the same propId. Otherwise vo is appended as is, without a
        // propId check.
        if (!tempPlayerPropVO.Contains(vo))
        {
            tempPlayerPropVO.Add(vo);
        }
        else
        {
            for (int i = 0; i < tempPlayerPropVO.Count; i++)
            {
                //找到这个list缓存中的buff
                if (tempPlayerPropVO[i].propId == vo.propId)
                {
                    tempPlayerPropVO[i].count = vo.count;
                    tempPlayerPropVO[i].isEquiped = vo.isEquiped;
                }
            }
        }
    }

    public Dictionary<int, int> shopListBuff = new Dictionary<int, int>();

    public void ShowShopListBuffNum(int buffId, int buffNum)
    {
        // Records the shop's count for buffId, adding the key on first use and replacing the value
        // afterwards.
        if (!shopListBuff.ContainsKey(buffId))
        {
            shopListBuff.Add(buffId, buffNum);
        }
        else
        {
            shopListBuff[buffId] = buffNum;
        }
    }

    public void MainStartAddBuyedBuff(PlayerPropVO vo)
    {
        // Sets the stored count to vo.count, whereas AddBuyedBuff adds to it. Example: stored 2
        // and vo.count 3 gives 3 here and 5 there.
        if (!buffDictId.ContainsKey(vo.propId))
        {
            buffDictId.Add(vo.propId, vo.count);
        }
        else
        {
            buffDictId[vo.propId] = vo.count;
        }
    }

    //玩家Buy 已拥有物品
    public void AddBuyedBuff(PlayerPropVO vo)
    {
        // Accumulates: a new key starts at vo.count and an existing key grows by it.
        if (!buffDictId.ContainsKey(vo.propId))
        {
            buffDictId.Add(vo.propId, vo.count);
        }
        else
        {
            buffDictId[vo.propId] += vo.count;
            GLogger.LogError("===================================buffDictId [vo.propId] " + buffDictId[vo.propId]);
        }
    }

    public void AwardBuffInGame(PlayerPropVO vo)
    {
        GLogger.LogError("======================================vo.propId " + vo.propId);
        // Adds vo.count like AddBuyedBuff. Only a key that was already present triggers GameBuff
        // with the new total; a first-time key is stored without that call. Example: stored 2 and
        // award 1 calls BoughtGameBuff(3, true).
        if (!buffDictId.ContainsKey(vo.propId))
        {
            buffDictId.Add(vo.propId, vo.count);
        }
        else
        {
            buffDictId[vo.propId] += vo.count;
            GameBuff.GetInstance().BoughtGameBuff(buffDictId[vo.propId], true);
        }
    }

    //每局游戏结束后需要做的事情
    public void FinishGameRefreshBuffNum(PlayerPropVO vo)
    {
        // Needs a non-null cache. An empty cache simply takes vo. Otherwise entries with the same
        // propId get vo.count and are marked equipped, and vo is appended only when none matched,
        // keeping its own flag.
        if (tempPlayerPropVO.Count == 0)
        {
            tempPlayerPropVO.Add(vo);
        }
        else
        {
            bool found = false;
            for (int i = 0; i < tempPlayerPropVO.Count; i++)
            {
                if (tempPlayerPropVO[i].propId == vo.propId)
                {
                    found = true;
                    tempPlayerPropVO[i].count = vo.count;
                    tempPlayerPropVO[i].isEquiped = (byte)1;
                    GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>游戏结束界面Buff Id " + tempPlayerPropVO[i].propId + " >>>>>>>>>>>>>>>>>>游戏结束界面 数量  " + tempPlayerPropVO[i].count);
                }
            }
            if (!found)
            {
                tempPlayerPropVO.Add(vo);
            }
        }
    }

    //限时免费的但道具未购买之前加入到缓存中
    public void AddBuyedProp2List(PropVO pv, int Grade = 1)
    {
        // Builds a new unequipped entry from pv at the given grade and appends it without checking
        // for an existing entry with that propId. The unchecked byte cast wraps grades above 255.
        // When the cache is null the entry is discarded.
        if (pv == null)
        {
            return;
        }
        PlayerPropVO vo = new PlayerPropVO();
        vo.count = pv.count;
        vo.propId = pv.propId;
        vo.isEquiped = 0;
        vo.grade = (byte)Grade;
        if (tempPlayerPropVO != null)
        {
            tempPlayerPropVO.Add(vo);
        }
    }

    //！！！更新购买物品的成长级别
    public void UpdateBuyedPropGrade(int PropId, int Grade)
    {
        // Only the first entry with PropId gets the new grade. Both growth updates then run
        // whatever the prop's type, and each reads the grade back from the cache.
        for (int i = 0; i < tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = tempPlayerPropVO[i];
            if (PropId == vo.propId)
            {
                vo.grade = (byte)Grade;
                break;
            }
        }
        UpdateRoleProperty(PropId);
        UpdateCarProperty(PropId);
    }

    //更新角色成长属性
    public void UpdateRoleProperty(int PropId)
    {
        // Grade falls back to 1 when PropId is not cached. ResetRoleProperty runs first, and then
        // the entry for (PropId, Grade) from the role growth table supplies the new role values.
        byte Grade = 1;
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            if (PropId == vo.propId)
            {
                Grade = vo.grade;
                break;
            }
        }
        RoleGrowUpEntity mEntity = RoleGrowUpParseXML.GetRoleGrowUpEntityById(PropId, Grade);
        SkillConfig.GetInstance().ResetRoleProperty();
        int Ration = 100;
        SkillConfig.GetInstance().currentRoleFlyCarTime = mEntity.flyCarTime;
        SkillConfig.GetInstance().currentRoleMagnetTime = mEntity.magnetTime;
        SkillConfig.GetInstance().currentRoleSuperTime = mEntity.godTime;
        SkillConfig.GetInstance().currentRoleFlyStar = mEntity.flyStarRate / Ration;
    }

    //更新车辆成长属性
    public void UpdateCarProperty(int PropId)
    {
        // Same grade lookup as UpdateRoleProperty, with the same default of 1, but against the car
        // growth table. The score and coin bonuses are divided by 100 as they are stored.
        byte Grade = 1;
        for (int i = 0; i < GetInstance().tempPlayerPropVO.Count; i++)
        {
            PlayerPropVO vo = GetInstance().tempPlayerPropVO[i];
            if (PropId == vo.propId)
            {
                Grade = vo.grade;
                break;
            }
        }
        CarGrowUpEntity mEntity = CarGrowUpParseXML.GetCarGrowUpEntityById(PropId, Grade);
        SkillConfig.GetInstance().ResetCarProperty();
        int Ration = 100;
        SkillConfig.GetInstance().currentCarGradeAddScore = mEntity.addScore / Ration;
        SkillConfig.GetInstance().currentCarGradeAddCorn = mEntity.addCorn / Ration;
    }

    //比对已经购买的角色道具
    public List<Prop> buyedDriverEquipment = new List<Prop>();

    public bool IsBuyedDriverEquipment(int PropId)
    {
        // Checks buyedDriverEquipment by propId, which is a separate list from driverCount and the
        // cache, and stops at the first match.
        bool tBuyed = false;
        for (int i = 0; i < buyedDriverEquipment.Count; i++)
        {
            if (buyedDriverEquipment[i].propId == PropId)
            {
                tBuyed = true;
                break;
            }
        }
        return tBuyed;
    }
    //比对已经购买的车辆道具
    public List<Prop> buyedCarEquipment = new List<Prop>();

    public bool IsBuyedCarEquipment(int PropId)
    {
        // Same check against buyedCarEquipment.
        bool tBuyed = false;
        for (int i = 0; i < buyedCarEquipment.Count; i++)
        {
            if (buyedCarEquipment[i].propId == PropId)
            {
                tBuyed = true;
                break;
            }
        }
        return tBuyed;
    }

    public List<Prop> buyedWheelEquipment = new List<Prop>();

    public List<Prop> buyedBuffEquipment = new List<Prop>();

    public List<int> serverPropId = new List<int>();

    ////////////////////////////////// 玩家信息相关 //////////////////////////////////

    public bool isFirstLogin = true; //第一次登录成功
    public bool isEverydayFirstLogin = true; //是否今天真个游戏的第一次登录


    public int score = 0;
    public float distance = 0;
    /// <summary>
    /// cornNum is the account total and only ClearAll resets it. gameCornNum counts coins for one
    /// round and all three resets clear it.
    /// </summary>
    public int cornNum = 0; //金币数据
    public int gameCornNum = 0;//游戏中的金币数量
    public int diamondNum = 0; //钻石数量
    public int highScore = 0;//历史最高
    public int highDistance = 0;//历史最远距离

    public string playerName;

    public long playersId = 0; //和 units 表中的userid 关联  

    public string playerTouXiangName;

    public void InitPlayerProperty(PlayerLoginRes result)
    {
        // Copies the login profile only: the rest of the fields, such as equipment and round
        // counters, keep their values.
        playersId = result.playerId;
        playerName = result.nickName;
        cornNum = result.corns;
        diamondNum = result.diamonds;
        highScore = result.scoreMax;
        highDistance = result.distanceMax;
    }

    ////////////////////////////////// 玩家信息相关完毕 //////////////////////////////////

    ////////////////////////////////// 单局游戏数据统计相关 //////////////////////////////////
    public bool isReConnect = false; //map是否重连接 ，判断用
    public bool isStopSendHeart = false; //ismain是否断开连接
    public bool isPause = false;
    public bool isBossCovered = false;//boss关判断用
    public bool isBossFlagDropCliff = false;
    public float carBeforeDeadVelocity = 0;

    public int finialDistance = 0;
    public int finialScore = 0;
    public int buyLifeCount = 0; //本局游戏生命购买数量
    /// <summary>
    /// None of the reset methods change this value, so only a new instance restores it to 3.
    /// </summary>
    public int buyLifeMaxCount = 3; //生命购买上限
    public int buyedReturnCornCount = 0; //本局游戏掉落的金币数量
    public int buyedReturnDaimondCount = 0; //本局游戏掉落的钻石数量
    public bool isHitGameOver = false; //用于判断碰撞次数
    public Vector3 carHitPosition; //碰撞结束后记录下坐标点
    public string userAccount;
    public string userPwd;
    public string userId;
    public string reconnectId;
    public string[] symbol = { "%", "+", "X", "1" };
    /// <summary>
    /// 控制游戏内道路生成种类的键值对
    /// </summary>
    public Dictionary<int, int> roadType_Count = new Dictionary<int, int>();
    public float flyCarVelocity = 14;
    public float carMetresRate = 0.382f; //飞行长度
    public int extraCornNum = 0;
    public int extraDiamondNum = 0;
    public int currentScore;

    public void ClearAll()
    {
        // Full reset: zeroes or nulls most fields, including the collections, and drops the
        // singleton. Afterwards, methods on this object that walk tempPlayerPropVO, buffDictId or
        // another nulled list would dereference null, so callers must go back through GetInstance.
        // driverCount, carCount, wheelCount, the Prop result lists and buyLifeMaxCount are not
        // touched; the new instance starts them from their initializers.
        recordCurrentOpenBuyLifeWindow = 0;
        isClickReturnBtnWhenGaming = false;
        tempCarNowPropId = 0;
        moveCameraFollewCarWhenAwardLevelFinished = false;
        canNotJumpWhenAwardLevel = false;
        isHitGameOver = false;
        currentScore = 0;
        isBossFlagDropCliff = false;
        isStopSendHeart = false;
        isPause = false;
        isBossCovered = false;
        carBeforeDeadVelocity = 0;
        isDropCliff = false;
        extraCornNum = 0;
        grep = 1;
        doubleCornStatus = 1;
        playerCurrentGruop = 0;
        pkTimes = 0;
        maxPkTimes = 0;
        pkStatus = 0;
        userId = null;
        reconnectId = null;

        userAccount = null;
        userPwd = null;
        // Clearing the singleton reference is what lets a new instance replace this one. Every
        // assignment after this line changes only this old object.
        userInfo = null;
        isFirstLogin = true;

        isEverydayFirstLogin = true;


        score = 0;
        distance = 0;
        cornNum = 0;//金币数据
        gameCornNum = 0;
        diamondNum = 0; //钻石数量
        highScore = 0;
        highDistance = 0;
        playerName = null;

        playersId = 0;
        playerTouXiangName = null;


        finialDistance = 0;
        finialScore = 0;
        buyLifeCount = 0;
        buyedReturnCornCount = 0; //本局游戏掉落的金币数量
        buyedReturnDaimondCount = 0;


        driverLevelSever = 0;
        carLevelSever = 0;
        wheelLevelSever = 0;
        attractLevelSever = 0;

        driverSkillId = 0;
        carSkillId = 0;
        wheelSkillId = 0;
        attractSkillId = 0;

        driverSkillLevel = null;
        carSkillLevel = null;
        wheelSkillLevel = null;
        attractSkillLevel = null;

        driverSkillDescribe = null;
        carSkillDescribe = null;
        wheelSkillDescribe = null;
        attractSkillDescribe = null;


        propNowId = 0;
        driverNowPropId = 0;
        carNowPropId = 0;
        wheelNowPropId = 0;
        buffNowPropId = 0;
        hasBuyedPropId = 0;

        buffNum = 0;
        PlayPetNowId = 0;

        propStatus = 0;
        code = 0;
        usingPropID = 0;


        signInMonth = 0;
        signInDaysOfMonth = 0;
        signInCount = 0;
        signInTodayState = 0;
        signInFirstLogin = 0;
        IsShowSiginIn = false;


        tempInUsePropList = null;
        tempResultList = null;
        tempRankingResult = null;
        fromServerDict = null;
        tempPlayerPropVO = null;
        buffDictId = null;
        showBuffItemNum = null;
        buyedDriverEquipment = null;
        buyedCarEquipment = null;
        buyedWheelEquipment = null;
        buyedBuffEquipment = null;
        serverPropId = null;

        mailList = null;

        friendsList = null;

        achievementList = null;

        buyPlayerPetList = null;

        topUpGiftBagList = null;

        upgradeGiftBagList = null;

        gameGiftBagList = null;

        greatGiftBagList = null;

        shopListBuff = null;

        TempLandType = 0;
    }

    public void CleanUserInfo()
    {
        // Clears round state and the profile fields: id, name, diamonds, best score and best
        // distance. It keeps cornNum, buyLifeCount, the collections and the singleton.
        recordCurrentOpenBuyLifeWindow = 0;
        isClickReturnBtnWhenGaming = false;
        tempCarNowPropId = 0;
        moveCameraFollewCarWhenAwardLevelFinished = false;
        canNotJumpWhenAwardLevel = false;
        isHitGameOver = false;
        currentScore = 0;
        isPause = false;
        isBossCovered = false;
        carBeforeDeadVelocity = 0;
        isDropCliff = false;
        extraCornNum = 0;
        grep = 1;
        doubleCornStatus = 1;

        score = 0;
        distance = 0;
        gameCornNum = 0;
        diamondNum = 0; //钻石数量
        highScore = 0;
        highDistance = 0;
        playerName = null;

        playersId = 0;

        finialDistance = 0;
        finialScore = 0;
        buyedReturnCornCount = 0; //本局游戏掉落的金币数量
        buyedReturnDaimondCount = 0;
    }

    //清理一些调动不一样的资源
    public void CleadOnceUserInfo()
    {
        // Per-round reset: clears round flags, score, distance, in-game coins and buyLifeCount.
        // Unlike CleanUserInfo it leaves the profile, diamonds and the dropped-coin and
        // dropped-diamond counts unchanged.
        recordCurrentOpenBuyLifeWindow = 0;
        isClickReturnBtnWhenGaming = false;
        tempCarNowPropId = 0;
        moveCameraFollewCarWhenAwardLevelFinished = false;
        canNotJumpWhenAwardLevel = false;
        isHitGameOver = false;
        currentScore = 0;
        isPause = false;
        isBossCovered = false;
        carBeforeDeadVelocity = 0;
        isDropCliff = false;
        extraCornNum = 0;
        grep = 1;
        doubleCornStatus = 1;

        score = 0;
        distance = 0;
        gameCornNum = 0;

        finialDistance = 0;
        finialScore = 0;
        buyLifeCount = 0;
    }

    /// <summary>
    /// 记录上一次服务器返回的地形类型
    /// </summary>
    private int tLandType;

    public int TempLandType
    {
        get { return tLandType; }
        set { tLandType = value; }
    }

    ////////////////////////////////// 单局游戏数据统计相关完毕 //////////////////////////////////

    public byte code; //服务器返回参数

    //用于记录掉下悬崖后复活回收的地形队列
    private List<GameObject> cliffLandQueue = new List<GameObject>();

    public void AddCliffLandQueueItem(GameObject ob)
    {
        // The list works as a first-in, first-out queue: items are appended here and
        // DeleteCliffLandQueueItem removes the oldest one at index 0.
        cliffLandQueue.Add(ob);
    }

    public void DeleteCliffLandQueueItem()
    {
        // Removing from an empty queue does nothing rather than throwing.
        if (cliffLandQueue.Count <= 0)
        {
            return;
        }
        cliffLandQueue.RemoveAt(0);
    }

    public int GetQueueCount()
    {
        return cliffLandQueue.Count;
    }

    public List<GameObject> GetGameObjects()
    {
        // Returns the live list, so changes the caller makes alter the queue itself.
        return cliffLandQueue;
    }

    public void ClearClifflandList()
    {
        cliffLandQueue.Clear();
    }

    //判断今天是否需要显示付费引导提示
    public bool IsShowGuidePayTip(SpecialUI type)
    {
        // Each UI type has its own PlayerPrefs key holding a day of the month. A type outside the
        // three cases returns false.
        bool isShow = false;
        int today = DateTime.Now.Day;
        switch (type)
        {
            case SpecialUI.GiftBagUI:
                isShow = IsShow(today, "GiftDay");
                break;
            case SpecialUI.RoleUI:
                isShow = IsShow(today, "RoleDay");
                break;
            case SpecialUI.CarUI:
                isShow = IsShow(today, "CarDay");
                break;
        }
        return isShow;
    }

    private bool IsShow(int today, string name)
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, and a stored 0 counts as never recorded,
        // so the tip shows. Otherwise the tip shows only when the day differs: recorded 14 and
        // today 14 gives false, today 15 gives true. Only the day of the month is compared, so the
        // 14th of a later month also hides it.
        bool isShow = true;
        int recordDay = PlayerPrefs.GetInt(name);
        if (recordDay != 0)
        {
            isShow = today != recordDay;
        }
        return isShow;
    }

    #region 退出重进游戏中相关图标的显示
    //记录物品列表界面条目值
    public int currentFriendCount = 100;
    //是否购买的第一个限时免费的礼包
    public int isFinishFirstBuyTopUpGiftBag = 0;
    #endregion

    #region 社交平台相关

    public List<PlayerMailVO> mailList { get; set; }
    public List<PlayerFriendVO> friendsList { get; set; }

    public List<PlayerMailVO> ReadMailList()
    {
        // Collects mails with readStatus 0 into a new list in their original order. mailList must
        // be non-null.
        List<PlayerMailVO> tMailList = new List<PlayerMailVO>();
        int Count = mailList.Count;
        for (int i = 0; i < Count; i++)
        {
            if (mailList[i].readStatus == 0)
            {
                tMailList.Add(mailList[i]);
            }
        }
        return tMailList;
    }

    public List<PlayerMailVO> NotReadMailList()
    {
        // Collects mails with readStatus 1 into a new list in their original order.
        List<PlayerMailVO> tMailList = new List<PlayerMailVO>();
        int Count = mailList.Count;
        for (int i = 0; i < Count; i++)
        {
            if (mailList[i].readStatus == 1)
            {
                tMailList.Add(mailList[i]);
            }
        }
        return tMailList;
    }

    public List<PlayerMailVO> OrderMailList()
    {
        // Places readStatus 0 mails before readStatus 1 mails, each group in its original order,
        // and leaves out mails with any other status. ReadMailList and NotReadMailList run again
        // on every loop test and every index, and each call builds a new filtered list.
        List<PlayerMailVO> tList = new List<PlayerMailVO>();
        for (int i = 0; i < ReadMailList().Count; i++)
        {
            tList.Add(ReadMailList()[i]);
        }
        for (int i = 0; i < NotReadMailList().Count; i++)
        {
            tList.Add(NotReadMailList()[i]);
        }
        return tList;
    }

    #endregion

    #region PK 排行榜表 相关

    public List<AchievementVO> achievementList = new List<AchievementVO>();
    public List<PlayerpetVO> buyPlayerPetList = new List<PlayerpetVO>();
    /// <summary>
    /// Starts null and must be set before RefreshCurrentEquipmentInRangList runs.
    /// </summary>
    public List<PlayerRankingResult> tempResultList = null;
    public List<PlayerRankingResult> tempRankingResult = null;
    public void RefreshCurrentEquipmentInRangList(int id)
    {
        // propType selects the slot in the player's driverId array: 1 maps to 0, 2 to 1 and 3 to
        // 2. Every row whose playerId equals playersId is updated; any other type changes nothing.
        Prop tempProp = NewPropParseXML.GetPropById(id);
        switch (tempProp.propType)
        {
            case 1:
                for (int i = 0; i < tempResultList.Count; i++)
                {
                    if (tempResultList[i].playerId == GetInstance().playersId)
                    {
                        tempResultList[i].driverId[0] = id;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < tempResultList.Count; i++)
                {
                    if (tempResultList[i].playerId == GetInstance().playersId)
                    {
                        tempResultList[i].driverId[1] = id;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < tempResultList.Count; i++)
                {
                    if (tempResultList[i].playerId == GetInstance().playersId)
                    {
                        tempResultList[i].driverId[2] = id;
                    }
                }
                break;//buff 不参与排行显示但是参与列表中
            default:
                break;
        }
    }
    #endregion

    #region 玩家选择记录

    /// <summary>
    /// Pool of car ids for RandomAnotherCar. That method removes an entry and appends one back, so
    /// the order changes over time.
    /// </summary>
    private List<int> carIdList = new List<int> { 20001, 20002, 20003, 20004, 20005, 20006 };

    /// <summary>
    /// 返回一个不同于当前所选的随机车辆id；
    /// 注意：该逻辑在carIdList全局变量确定后必须调用，否则车辆id将不正确；
    /// </summary>
    /// <returns></returns>
    public int RandomAnotherCar()
    {
        int Id = 0;
        int length = carIdList.Count;
        // Removes the first occurrence of the current car id, if present, so the draw cannot
        // return it. Example: carNowPropId 20003 leaves five ids, and Range(0, 5) picks an index
        // from 0 to 4 because its int upper bound is exclusive. 20003 is then appended at the end.
        for (int i = 0; i < length; ++i)
        {
            if (carNowPropId == carIdList[i])
            {
                //移除车辆当前id
                carIdList.Remove(carIdList[i]);

                //重新更新车辆个数
                length = carIdList.Count;

                break;
            }
        }
        //在车辆列表随机生成一个车辆id
        Id = carIdList[UnityEngine.Random.Range(0, carIdList.Count)];

        //将“移除的车辆id”再次添加到车辆列表，保证车辆id
        carIdList.Add(carNowPropId);

        // The append just above runs whether or not an id was removed, so a current id that was
        // not in the pool joins it for later draws.
        return Id;
    }

    #endregion

    #region 社交中的礼包相关

    /// <summary>
    /// These gift lists start null here, and ClearAll nulls them again.
    /// </summary>
    public List<GiftTopUpVO> topUpGiftBagList { get; set; }
    public List<GiftUpgradeVO> upgradeGiftBagList { get; set; }
    public List<GiftGameVO> gameGiftBagList { get; set; }
    public List<GreatGiftVO> greatGiftBagList { get; set; }

    #endregion

    #region PK 相关

    /// <summary>
    /// The PK fields are reset only by ClearAll, not by the two round-level resets.
    /// </summary>
    public int playerCurrentGruop = 0;
    public int pkTimes; //当前第几个PK场
    public int maxPkTimes; //总共 5 场

    public byte pkStatus; //发送请求查询PK状态


    #endregion
}
