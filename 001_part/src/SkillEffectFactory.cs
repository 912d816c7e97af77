/*
 * Turns a skill effect record, fetched by id through SkillEffectParseXml, into values written onto
 * SkillConfig.GetInstance() or GameBuff.GetInstance(). SetEffectValue caches the record, its type
 * and its subType in fields, then dispatches on type[0] to Property, Assist or Special. Those
 * three read the cached fields, so the fields must be filled first. SetEffectValueProp and
 * SetEffectValueInGame read the record into locals, dispatch on type[1] only and write GameBuff
 * fields. In the branches that act, subType picks where the written value comes from: the role's
 * current time, a formula using percent, or the record's own value.
 */
using UnityEngine;
public class SkillEffectFactory
{
    /// <summary>
    /// Values of type[0]: SetEffectValue maps 1, 2 and 3 to Property, Assist and Special and
    /// ignores anything else.
    /// </summary>
    private enum SkillEffectPropertyType
    {
        Property = 1,//性质
        Assist = 2,//辅助
        Special = 3,//特殊
    }

    //SkillEffectEntity的实例
    private SkillEffectEntity skillEffectEntity;
    //======Property======>SkillEffectEntity的type的第一个参数
    private int skillEffectPropertyType = 0;
    //======Property======>SkillEffectEntity的subtype
    private int skillEffectContinueType = 0;
    //======Special======>SkillEffectEntity的type的第二个参数
    private int currentSpecialType = 0;
    //======百分比数值使用=====
    private float percent = 0.382f;
    //======Assist======>SkillEffectEntity的type的第二个参数
    private int currentAssistType = 0;

    //设置skillId,effectId的效果
    public void SetEffectValue(int skillId, int effectId)
    {
        // Every call reloads the record and overwrites all four cached fields, so an instance
        // reflects only the latest effect. type needs at least two entries, or reading type[1]
        // throws.
        skillEffectEntity = SkillEffectParseXml.GetSkillEffectEntityById(effectId);
        //得到SkillEffectEntity的subttype
        skillEffectContinueType = skillEffectEntity.subType;
        //得到SkillEffectEntity的type的第一个参数
        skillEffectPropertyType = skillEffectEntity.type[0];
        //得到SkillEffectEntity的type的第二个参数
        currentSpecialType = skillEffectEntity.type[1];
        // Both fields take type[1], so they always hold the same value; Special reads one and
        // Assist the other.
        currentAssistType = skillEffectEntity.type[1];

        // The switch runs after all fields are set, because the three handlers read them instead
        // of taking parameters.
        switch (skillEffectPropertyType)
        {
            case (int)SkillEffectPropertyType.Property:
                // Property is the only handler given skillId, because it chooses what to change by
                // skill id rather than by the effect's type[1].
                Property(skillId);
                break;
            case (int)SkillEffectPropertyType.Assist:
                Assist();
                break;
            case (int)SkillEffectPropertyType.Special:
                Special();
                break;
            // A type[0] of 0 or above 3 leaves both SkillConfig and GameBuff untouched.
            default:
                break;
        }
    }

    //================================Property性质部分：begin================================
    private void Property(int skillId)
    {
        // Skill ids 5001 and 5005 are matched but every sub-case under them is empty, and an
        // unlisted id changes nothing.
        switch (skillId)
        {
            case 5001:
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
              
                
                break;
            case 5004:
                //Property------------<磁铁性质添加
                PropertyClass increaseMagnetTime = new IncreaseMagnetTime();
                // Only subType 2 and 5 write: 2 copies currentRoleMagnetTime, and 5 copies the
                // record's propVal. Any other subType leaves increaseMagnetTimeByPropertyClass as
                // it was.
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        // The role's own magnet time is used unchanged, with no scaling.
                        increaseMagnetTime.AddValue(SkillConfig.GetInstance().currentRoleMagnetTime);
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        increaseMagnetTime.AddValue(skillEffectEntity.propVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 5003:
                //Property------------<超级处理的性质添加
                PropertyClass increaseSuperTime = new IncreaseSuperTime();
                // For super time, subType 3 copies currentRoleSuperTime and subType 5 copies
                // propVal; the other sub types write nothing.
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        increaseSuperTime.AddValue(SkillConfig.GetInstance().currentRoleSuperTime);
                        break;
                    case 4:
                        break;
                    case 5:
                        increaseSuperTime.AddValue(skillEffectEntity.propVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 5002:
                //Property------------<飞行性质添加
                PropertyClass increaseCarFlyTime = new IncreaseCarFlyTime();
                // For the fly car, subType 1 copies the role's current fly time, 4 converts
                // propVal into a time, and 5 uses propVal as is.
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        increaseCarFlyTime.AddValue(SkillConfig.GetInstance().currentRoleFlyCarTime);
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:

                        // Computes propVal times percent, divided by the fly car velocity. For
                        // example, propVal 100 and velocity 19.1 give 100 × 0.382 / 19.1 = 2.0.
                        // The arithmetic is floating point, so a zero velocity yields infinity or
                        // NaN rather than an exception.
                        increaseCarFlyTime.AddValue(skillEffectEntity.propVal * percent / UserInfos.GetInstance().flyCarVelocity);
                        break;
                    case 5:
                        // Unlike subType 4, the record's value is taken as a time directly, with
                        // no velocity involved.
                        increaseCarFlyTime.AddValue(skillEffectEntity.propVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 5005:
                //Property------------<购买时间延长-道具PropertyItemModel

                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
        }
    }
    //================================Property性质部分：end================================

    //================================Assist辅助部分：begin================================
    private void Assist()
    {
        // Assist picks the score bonus by type[1]: 1 IncreaseScoreInFlyCar, 2
        // IncreaseScoreInFlyStar, 3 IncreaseScoreInAward, 4 IncreaseScoreInPressMonster. Each acts
        // only when subType is 5, passing the record's assistVal. Any other type[1] does nothing.
        switch (currentAssistType)
        {
            case 1:
                //Assist------------<飞行时得分增加
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        //用于游戏中生效
                        AssistClass increaseScoreInFlyCar = new IncreaseScoreInFlyCar();
                        increaseScoreInFlyCar.AddValue(skillEffectEntity.assistVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                //Assist------------<飞行星得分增加
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        //用于游戏中生效
                        AssistClass increaseScoreInFlyStar = new IncreaseScoreInFlyStar();
                        // assistVal is passed unchanged; it is not scaled by percent or velocity.
                        increaseScoreInFlyStar.AddValue(skillEffectEntity.assistVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                //Assist------------<闯关后得分增加
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        //用于游戏中生效
                        AssistClass increaseScoreInAward = new IncreaseScoreInAward();
                        // Writes increaseScoreInAwardByAssistClass, replacing any value set by an
                        // earlier call.
                        increaseScoreInAward.AddValue(skillEffectEntity.assistVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                //Assist------------<踩怪后得分增加
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        // Same pattern as the other three bonuses, writing
                        // increaseScoreInPressMonsterByAssistClass.
                        AssistClass increaseScoreInPressMonster = new IncreaseScoreInPressMonster();
                        increaseScoreInPressMonster.AddValue(skillEffectEntity.assistVal);
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
        }
    }
    //================================Assist辅助部分：end================================

    //================================Special特殊部分：begin================================
    private void Special()
    {
        // Each case sets its status flag on SkillConfig before reading subType. The flag is
        // therefore on even when subType selects no value, and the matching time field keeps
        // whatever it held before. Cases 11 to 13 and unlisted values change nothing.
        switch (currentSpecialType)
        {
            case 1:
                // Case 1 enables the special fly car. subType 1 copies the role's fly time, 5
                // copies specialVal, and any other subType leaves flyCarTimeBySpecialClass
                // untouched.
                SkillConfig.GetInstance().flyCarStatusBySpecialClass = true;
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        //返回当前装备的飞行时间
                        SkillConfig.GetInstance().flyCarTimeBySpecialClass = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        SkillConfig.GetInstance().flyCarTimeBySpecialClass = skillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                //Special------Assemble------<自动启用磁铁
                SkillConfig.GetInstance().magnetStatusBySpecialClass = true;
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        // Mirrors the Property magnet branch: subType 2 copies
                        // currentRoleMagnetTime, and 5 takes specialVal.
                        SkillConfig.GetInstance().magnetTimeBySpecialClass = SkillConfig.GetInstance().currentRoleMagnetTime;
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        SkillConfig.GetInstance().magnetTimeBySpecialClass = skillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                //Special------Assemble------<自动启用超级加成
                SkillConfig.GetInstance().superStatusBySpecialClass = true;
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        // subType 3 copies currentRoleSuperTime, and 5 takes specialVal; no
                        // percent formula is used for super time.
                        SkillConfig.GetInstance().superTimeBySpecialClass = SkillConfig.GetInstance().currentRoleSuperTime;
                        break;
                    case 4:
                        break;
                    case 5:
                        SkillConfig.GetInstance().superTimeBySpecialClass = skillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                //Special------Assemble------<生成保护
                SkillConfig.GetInstance().protectStatusBySpecialClass = true;

                // Case 4 only raises the protect flag and reads no value from the record.
                break;
            case 5:
                //Special------Assemble------<生成飞行时间保护
                SkillConfig.GetInstance().protectStatusBySpecialClass = true;
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        // Applies the same percent formula to specialVal. For example, specialVal
                        // 50 and velocity 19.1 give 50 × 0.382 / 19.1 = 1.0.
                        SkillConfig.GetInstance().flyCarAfterDeathBySpecialClass = skillEffectEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        SkillConfig.GetInstance().flyCarAfterDeathBySpecialClass = skillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 6:
                //Special------Assemble------<死亡复活
                SkillConfig.GetInstance().flyCarAfterDeathStatusBySpecialClass = true;

                break;
            case 7:
                //Special------Assemble------<无损复活
                SkillConfig.GetInstance().freeLifeStatusBySpecialClass = true;
                break;
            case 8:
                //Special------Assemble------<3段跳
                SkillConfig.GetInstance().thirdJumpStatusBySpecialClass = true;
                break;
            case 9:
                //Special------Assemble------<除了飞行外的不能吃怪
                SkillConfig.GetInstance().ignoreMouseStatusBySpecialClass = true;
                break;
            case 10:
                //Special------Assemble------<吸收玉米
                SkillConfig.GetInstance().cornToCellectStatusBySpecialClass = true;
                switch (skillEffectContinueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        // The int cast drops any fraction, so 3.7 becomes 3; subType 4 and 5 store
                        // the same value.
                        SkillConfig.GetInstance().cornToCellectBySpecialClass = (int)skillEffectEntity.specialVal;
                        break;
                    case 5:
                        SkillConfig.GetInstance().cornToCellectBySpecialClass = (int)skillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
        }
    }
    //================================Special特殊部分：end================================




    public void SetEffectValueProp(int effectId)
    {
        // The record is kept in locals, so the factory's cached fields are neither read nor
        // changed. type[0] is never checked; only type[1] and subType matter.
        SkillEffectEntity tempEntity = SkillEffectParseXml.GetSkillEffectEntityById(effectId);
        int propertyType = tempEntity.type[1];
        int continueType = tempEntity.subType;
        // Types 1, 5, 11, 12 and 13 each fill one GameBuff field: flyCarTimeByProp,
        // deathFlyCarTimeByProp, startGameFlyCarTimeByProp, superFlyCarTimeByProp and
        // finialFlyCarTimeByProp. In each, subType 1 copies currentRoleFlyCarTime, 4 applies the
        // percent formula to specialVal, and 5 uses specialVal directly. Every other type is a
        // no-op.
        switch (propertyType)
        {
            case 1:
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().flyCarTimeByProp = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().flyCarTimeByProp = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        // Writes an error-level log entry with continueType appended; the
                        // assignment below still runs afterwards.
                        GLogger.LogError("++++++++++++===========================================配置购买道具 0000000000000000000000 "+ continueType);
                        //设置道具持久时间
                        GameBuff.GetInstance().flyCarTimeByProp = tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                //=========死亡复活时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().deathFlyCarTimeByProp = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().deathFlyCarTimeByProp = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().deathFlyCarTimeByProp = tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                //=========开始游戏时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().startGameFlyCarTimeByProp = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().startGameFlyCarTimeByProp = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().startGameFlyCarTimeByProp =  tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 12:
                //=========超级时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().superFlyCarTimeByProp = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().superFlyCarTimeByProp = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().superFlyCarTimeByProp = tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 13:
                //=========最终奖励飞行时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().finialFlyCarTimeByProp = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().finialFlyCarTimeByProp = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().finialFlyCarTimeByProp =  tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
        }
    }
    public void SetEffectValueInGame(int effectId)
    {
        // Mirrors SetEffectValueProp but writes the ...InGame fields of GameBuff. It takes the
        // role's times from SkillConfig's GetFlyCarTime, GetMagnetTime and GetSuperTime instead of
        // the currentRole fields.
        SkillEffectEntity tempEntity = SkillEffectParseXml.GetSkillEffectEntityById(effectId);
        int propertyType = tempEntity.type[1];
        int continueType = tempEntity.subType;
        // Only types 1, 2, 3 and 10 write anything. Types 11, 12 and 13 read subType, but every
        // sub-case is empty.
        switch (propertyType)
        {
            case 1:
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        //设置道具持久时间
                        GameBuff.GetInstance().flyCarTimeInGame = SkillConfig.GetInstance().GetFlyCarTime();
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置道具百分比计算持久时间
                        GameBuff.GetInstance().flyCarTimeInGame = tempEntity.specialVal * percent / UserInfos.GetInstance().flyCarVelocity;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().flyCarTimeInGame =  tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        //设置道具持久时间
                        GameBuff.GetInstance().magnetTimeInGame = SkillConfig.GetInstance().GetMagnetTime();
                        break;
                    case 3:
                        break;
                    case 4:
                        // No velocity scaling here, so subType 4 and 5 give the same magnet time.
                        GameBuff.GetInstance().magnetTimeInGame = tempEntity.specialVal;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().magnetTimeInGame =  tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        //设置道具持久时间
                        GameBuff.GetInstance().superTimeInGame = SkillConfig.GetInstance().GetSuperTime();
                        break;
                    case 4:
                        // As with the magnet, subType 4 and 5 both store the raw specialVal as
                        // super time.
                        GameBuff.GetInstance().superTimeInGame = tempEntity.specialVal;
                        break;
                    case 5:
                        //设置道具持久时间
                        GameBuff.GetInstance().superTimeInGame =  tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                // Type 10 stores an id rather than a time, and only for subType 4 or 5.
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:

                        //设置GameBuff
                        //用于游戏中替换的ID
                        GameBuff.GetInstance().stoneToGoldIDInGame = (int)tempEntity.specialVal;
                        break;
                    case 5:
                        GameBuff.GetInstance().stoneToGoldIDInGame =  (int)tempEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 11:
                //=========开始游戏时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:

                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:

                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 12:
                //=========超级时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:

                        break;
                    case 5:

                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
            case 13:
                //=========最终奖励飞行时间=========
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:

                        break;
                    case 5:

                        break;
                    case 6:
                        break;
                    default:
                        break;
                }
                break;
        }
    }

}
