/*
 * Holds skill, role, pet and car modifiers in one lazily created shared instance that other code
 * reads and writes through public fields. Getters add a pet bonus to a role or car base value, and
 * IsShowFlyStar turns the combined fly-star rate into a random roll. The reset methods each zero a
 * different subset: pet bonuses, role bases, car bonuses, the per-run car skill flags, or nearly
 * all release and class-skill state. After ResetRoleProperty the getters return only the pet part
 * until the role values are set again.
 */
using UnityEngine;

public class SkillConfig{
    
    /// <summary>
    /// Created by the first GetInstance call and then reused; nothing in this class sets it back to
    /// null.
    /// </summary>
    private static SkillConfig skill = null;

    #region 释放技能状态

    //开始释放的技能状态
    public bool carSkill_FlyCarStatus = false;
    /// <summary>
    /// None of the reset methods in this class clear this flag.
    /// </summary>
    public bool isShowCarSkill_FlyCarStatus = false;
    public float carSkill_FlyCarTime = 0;
    /// <summary>
    /// Clean zeroes carSkill_FlyCarTime but not this count; only CleanCarSkillStatus and
    /// CleanFlyAndRelifeTimes zero it, as with carSkill_FreeRelifeTimes.
    /// </summary>
    public float carSkill_FlyCarTimes = 0;

    public bool carSkill_ProtectStatus = false;

    public bool carSkill_FreeRelifeStatus = false;
    public bool isUseCarSkill_FreeRelifeStatus = false;
    public int carSkill_FreeRelifeTimes = 0;

    public bool carSkill_AnotherPlayerStatus = false;
    public bool carSkill_DeathFlyCarStatus = false;
    public bool isUseCarSkill_DeathFlyCarStatus = false;

    public bool carSkill_CanNotEatMouseStatus = false;

    /// <summary>
    /// These four are cleared by Clean but not by CleanCarSkillStatus.
    /// </summary>
    public bool manualReleaseSkillStatus = false;
    public int manualReleaseSkillId = 0;
    public int consumeCorn = 0;
    public int releaseSkillTimes = 0;

    /// <summary>
    /// Release flags, cleared only by Clean; CellectGoods reads CarConfig's awardLevel, not this
    /// one.
    /// </summary>
    public bool stoneToGold = false;
    public bool releaseMagnet = false;
    public bool releaseSuper = false;
    public bool releaseFlyCar = false;
    public bool awardLevel = false;
    public bool releaseProtect = false;
    public bool releaseFlyCarAfterDeath = false;
    public bool releaseAnotherPlayer = false;
    public bool releaseCellect = false;

    /// <summary>
    /// None of the reset methods in this class clear this id, unlike cornToCellectBySpecialClass.
    /// </summary>
    public int cornToCellectId = 0;

    #endregion 释放技能状态

    #region 基础状态

    /// <summary>
    /// Role base values start at 3, 5, 3 and 10, but ResetRoleProperty sets all four to 0.
    /// </summary>
    public float currentRoleFlyCarTime = 3;
    public float currentRoleMagnetTime = 5;
    public float currentRoleSuperTime = 3;
    /// <summary>
    /// IsShowFlyStar scales this by 10000, so the starting 10 makes the roll succeed every time.
    /// </summary>
    public float currentRoleFlyStar = 10;
    /// <summary>
    /// Car-grade bonuses, summed with the pet bonuses by GetScoreIncreaseRate and
    /// GetCornIncreaseRate and zeroed by ResetCarProperty.
    /// </summary>
    public float currentCarGradeAddScore = 0;
    public float currentCarGradeAddCorn = 0;

    #endregion 基础状态

    #region 技能状态

    /// <summary>
    /// Both CleanCarSkillStatus and Clean clear the first four; only Clean clears isRepeat.
    /// </summary>
    public bool thirdJump = false;
    public bool ignoreMouse = false;
    public bool ignoreThorn = false;
    public bool ignoreEnemy = false;
    public bool isRepeat = false;

    /// <summary>
    /// The PropertyClass and AssistClass values are zeroed only by Clean.
    /// </summary>
    public float increaseCarFlyTimeByPropertyClass = 0f;
    public float increaseMagnetTimeByPropertyClass = 0f;
    public float increaseSuperTimeByPropertyClass = 0f;
    public float increaseFlyStarTimeByPropertyClass = 0f;
    public float increaseScoreByPropertyClass = 0f;
    public float increaseCornByPropertyClass = 0f;

    public float increaseScoreInFlyCarByAssistClass = 0f;
    public float increaseScoreInFlyStarByAssistClass = 0f;
    public float increaseScoreInAwardByAssistClass = 0f;
    public float increaseScoreInPressMonsterByAssistClass = 0f;

    public float flyCarTimeBySpecialClass = 0f;
    public bool flyCarStatusBySpecialClass = false;
    public float magnetTimeBySpecialClass = 0f;
    public bool magnetStatusBySpecialClass = false;
    public float superTimeBySpecialClass = 0f;
    public bool superStatusBySpecialClass = false;
    public float protectBySpecialClass = 0f;
    public bool protectStatusBySpecialClass = false;
    /// <summary>
    /// Clean leaves this flag and protectStatusBySpecialClassTimes untouched; no method here clears
    /// them.
    /// </summary>
    public bool isShowProtectStatusBySpecialClass = false;
    public float protectStatusBySpecialClassTimes = 0f;
    public float flyCarAfterDeathBySpecialClass = 0f;
    public bool flyCarAfterDeathStatusBySpecialClass = false;
    public float anotherPlayerBySpecialClass = 0f;
    public bool anotherPlayerStatusBySpecialClass = false;
    public float freeLifeBySpecialClass = 0f;
    public bool freeLifeStatusBySpecialClass = false;
    public float thirdJumpBySpecialClass = 0f;
    public bool thirdJumpStatusBySpecialClass = false;
    public float ignoreMouseBySpecialClass = 0f;
    public bool ignoreMouseStatusBySpecialClass = false;

    public int cornToCellectBySpecialClass = 0;
    /// <summary>
    /// CellectGoods reads this to turn id-30001 pickups into entry 30002 on StoneToGold contact.
    /// </summary>
    public bool cornToCellectStatusBySpecialClass = false;

    #endregion 技能状态

    #region 宠物状态

    /// <summary>
    /// Pet bonuses, all ten zeroed by ResetPetProperty. CellectGoods uses the last three as
    /// multipliers of 1 plus the value, e.g. 0.2 gives ×1.2.
    /// </summary>
    public float currentPetMagnetTime = 0;
    public float currentPetSuperTime = 0;
    public float currentPetFlyCarTime = 0;
    public float currentPetFlyStarRate = 0;
    public float currentPetGetScore = 0;
    public float currentPetGetCorn = 0;
    public float currentPetFlyStarScore = 0;
    public float currentPetHitMonster = 0;
    public float currentPetFlyCarStatusScore = 0;
    public float currentPetRewardLevelScore = 0;

    #endregion 宠物状态

    /// <summary>
    /// Private so that GetInstance is the only way to obtain an instance.
    /// </summary>
    SkillConfig(){

    }

    /// <summary>
    /// Builds the instance on first call and returns the same one afterward.
    /// </summary>
    public static SkillConfig GetInstance(){
        if(skill == null){
            skill = new SkillConfig();
        }
        return skill;
    }

    #region 设置角色或宠物状态

    /// <summary>
    /// Role base plus pet bonus, e.g. 3 + 1.5 gives 4.5; GetSuperTime and GetMagnetTime work the
    /// same way.
    /// </summary>
    public float GetFlyCarTime(){
        return this.currentRoleFlyCarTime + this.currentPetFlyCarTime;
    }

    public float GetSuperTime(){
        return this.currentRoleSuperTime + this.currentPetSuperTime;
    }

    public float GetMagnetTime(){
        return this.currentRoleMagnetTime + this.currentPetMagnetTime;
    }

    /// <summary>
    /// Car-grade plus pet bonus, e.g. 0.1 + 0.05 gives 0.15; GetCornIncreaseRate does the same for
    /// corn.
    /// </summary>
    public float GetScoreIncreaseRate(){
        return this.currentCarGradeAddScore + this.currentPetGetScore;
    }

    public float GetCornIncreaseRate(){
        return this.currentCarGradeAddCorn + this.currentPetGetCorn;
    }

    /// <summary>
    /// The combined rate is scaled to a count out of 10000, e.g. 0.05 gives 500 and a 5% chance;
    /// the cast truncates, so rates under 0.0001 give 0 and never succeed, while 1 or more always
    /// succeeds.
    /// </summary>
    public bool IsShowFlyStar(){
        int randNumber = (int)((this.currentRoleFlyStar + this.currentPetFlyStarRate)*10000);
        if(UnityEngine.Random.Range(0,10000) < randNumber){
            return true;
        }
        return false;
    }

    public void ResetPetProperty(){
        this.currentPetMagnetTime = 0;
        this.currentPetSuperTime = 0;
        this.currentPetFlyCarTime = 0;
        this.currentPetFlyStarRate = 0;
        this.currentPetGetScore = 0;
        this.currentPetGetCorn = 0;
        this.currentPetFlyStarScore = 0;
        this.currentPetHitMonster = 0;
        this.currentPetFlyCarStatusScore = 0;
        this.currentPetRewardLevelScore = 0;
    }

    public void ResetRoleProperty(){
        this.currentRoleFlyCarTime = 0;
        this.currentRoleMagnetTime = 0;
        this.currentRoleSuperTime = 0;
        this.currentRoleFlyStar = 0;
    }

    public void ResetCarProperty(){
        this.currentCarGradeAddScore = 0;
        this.currentCarGradeAddCorn = 0;
    }

    #endregion 设置角色或宠物状态

    #region 重置技能状态

    /// <summary>
    /// Clears the per-run car skill flags and both counters, but keeps release flags and
    /// class-skill values.
    /// </summary>
    public void CleanCarSkillStatus(){
        this.thirdJump = false;
        this.ignoreMouse = false;
        this.ignoreThorn = false;
        this.ignoreEnemy = false;
        this.carSkill_CanNotEatMouseStatus = false;
        this.carSkill_AnotherPlayerStatus = false;
        this.carSkill_DeathFlyCarStatus = false;
        this.isUseCarSkill_DeathFlyCarStatus = false;
        this.carSkill_FreeRelifeStatus = false;
        this.isUseCarSkill_FreeRelifeStatus = false;
        this.carSkill_ProtectStatus = false;
        this.carSkill_FlyCarStatus = false;
        this.carSkill_FlyCarTime = 0;
        this.carSkill_FlyCarTimes = 0;
        this.carSkill_FreeRelifeTimes = 0;
    }

    /// <summary>
    /// Zeroes only the two counters, leaving every status flag as it is.
    /// </summary>
    public void CleanFlyAndRelifeTimes(){
        this.carSkill_FlyCarTimes = 0;
        this.carSkill_FreeRelifeTimes = 0;
    }

    /// <summary>
    /// Zeroes release and class-skill state but keeps role, pet and car values, the two counters,
    /// isShowCarSkill_FlyCarStatus, cornToCellectId, isShowProtectStatusBySpecialClass and
    /// protectStatusBySpecialClassTimes.
    /// </summary>
    public void Clean(){
        this.carSkill_CanNotEatMouseStatus = false;
        this.carSkill_AnotherPlayerStatus = false;
        this.carSkill_DeathFlyCarStatus = false;
        this.isUseCarSkill_DeathFlyCarStatus = false;
        this.carSkill_FreeRelifeStatus = false;
        this.isUseCarSkill_FreeRelifeStatus = false;
        this.carSkill_ProtectStatus = false;
        this.carSkill_FlyCarStatus = false;
        this.carSkill_FlyCarTime = 0;
        this.manualReleaseSkillId = 0;
        this.manualReleaseSkillStatus = false;
        this.stoneToGold = false;
        this.releaseMagnet = false;
        this.releaseSuper = false;
        this.releaseFlyCar = false;
        this.awardLevel = false;
        this.releaseProtect = false;
        this.releaseFlyCarAfterDeath = false;
        this.releaseAnotherPlayer = false;
        this.releaseCellect = false;
        this.thirdJump = false;
        this.ignoreMouse = false;
        this.ignoreThorn = false;
        this.ignoreEnemy = false;
        this.consumeCorn = 0;
        this.releaseSkillTimes = 0;
        this.isRepeat = false;
        this.increaseCarFlyTimeByPropertyClass = 0f;
        this.increaseMagnetTimeByPropertyClass = 0f;
        this.increaseSuperTimeByPropertyClass = 0f;
        this.increaseFlyStarTimeByPropertyClass = 0f;
        this.increaseScoreByPropertyClass = 0f;
        this.increaseCornByPropertyClass = 0f;
        this.increaseScoreInFlyCarByAssistClass = 0f;
        this.increaseScoreInFlyStarByAssistClass = 0f;
        this.increaseScoreInAwardByAssistClass = 0f;
        this.increaseScoreInPressMonsterByAssistClass = 0f;
        this.flyCarTimeBySpecialClass = 0f;
        this.flyCarStatusBySpecialClass = false;
        this.magnetTimeBySpecialClass = 0f;
        this.magnetStatusBySpecialClass = false;
        this.superTimeBySpecialClass = 0f;
        this.superStatusBySpecialClass = false;
        this.protectBySpecialClass = 0f;
        this.protectStatusBySpecialClass = false;
        this.flyCarAfterDeathBySpecialClass = 0f;
        this.flyCarAfterDeathStatusBySpecialClass = false;
        this.anotherPlayerBySpecialClass = 0f;
        this.anotherPlayerStatusBySpecialClass = false;
        this.freeLifeBySpecialClass = 0f;
        this.freeLifeStatusBySpecialClass = false;
        this.thirdJumpBySpecialClass = 0f;
        this.thirdJumpStatusBySpecialClass = false;
        this.ignoreMouseBySpecialClass = 0f;
        this.ignoreMouseStatusBySpecialClass = false;
        this.cornToCellectBySpecialClass = 0;
        this.cornToCellectStatusBySpecialClass = false;
    }
    #endregion 重置技能状态
}
