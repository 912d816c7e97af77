/*
 * Implements ISkillFactory for subjective skills. ShowSkill reads the skill's condition[0] and
 * routes the id by release condition. Manual release goes to a new ManualReleaseSkill, and
 * start-of-game and death releases are handled by private methods here. A timed release only
 * records condition[1] in timeReleaseTime. The private methods load the skill and its first effect
 * record, pick the effect by type[1] and subType, and update counters and flags on
 * SkillConfig.GetInstance(), sometimes consuming a one-shot flag on GameBuff.GetInstance().
 */
using UnityEngine;
public class SubjectiveSkillFactory : ISkillFactory
{
    //===============返回技能ID的类别变量===============
    private enum skillCondition
    {
        None = 0,
        ManualRelease = 1,//手动释放技能
        StartGameAutoRelease = 2,//开始游戏自动释放技能
        DeathGameAutoRelease = 3,//死亡自动释放技能
        TimeRelease = 4 //时间开始释放技能
    }

    //===============所获得技能ID的条件===============
    private int getCondition = 0;
    //时间释放的时间技能时间
    private float timeReleaseTime = 0f;
    //===============显示技能===============
    public void ShowSkill(int skillId)
    {
        //依据ID得到技能的类别
        getCondition = (int)SkillParseXml.GetSkillEntityById(skillId).condition[0];

        // condition[0] is cast to int, so a fractional value is truncated. Value 0 and unlisted
        // values do nothing.
        switch (getCondition)
        {
            case (int)skillCondition.None:
                //no skill effect
                break;
            case (int)skillCondition.ManualRelease:
                SubjectiveSkill tempSubjectiveSkill = new ManualReleaseSkill();
                // A fresh ManualReleaseSkill is created for every release; the factory keeps no
                // instance.
                tempSubjectiveSkill.ReleaseSkill(skillId);
                break;
            case (int)skillCondition.StartGameAutoRelease:
                StartGameAutoRelease(skillId);
                break;
            case (int)skillCondition.DeathGameAutoRelease:
                DeathGameAutoRelease(skillId);
                break;
            case (int)skillCondition.TimeRelease:
                // The skill record is looked up a second time to read condition[1]; only the delay
                // is stored, and this method schedules nothing with it.
                timeReleaseTime = SkillParseXml.GetSkillEntityById(skillId).condition[1];
                break;
            default:
                break;
        }

    }

    //开始游戏自动释放技能
    private void StartGameAutoRelease(int _skillId)
    {

        //得到当前技能的实体
        SkillEntity tempSkillEntity = SkillParseXml.GetSkillEntityById(_skillId);
        //得到当前技能效果的实体
        SkillEffectEntity tempSkillEffectEntity = SkillEffectParseXml.GetSkillEffectEntityById(tempSkillEntity.skillEffectVal[0]);
        //得到当前实体的持续类型
        int continueType = tempSkillEffectEntity.subType;
        //得到当前技能效果的第二个参数，也就是具体的效果
        int skillEffectType = tempSkillEffectEntity.type[1];
        //得到当前技能次数的限定值
        int times = tempSkillEntity.conditionLimit;

        // Cases 1 and 11 drive the fly car, case 4 drives protection, and 8 and 9 only set a flag.
        // All other effect types do nothing.
        switch (skillEffectType)
        {
            case 1:
                // The counter rises on every call before the limit check. With conditionLimit 2,
                // the first two calls enable carSkill_FlyCarStatus and the third turns it off.
                // Nothing here resets the counter.
                SkillConfig.GetInstance().carSkill_FlyCarTimes += 1;
                if (SkillConfig.GetInstance().carSkill_FlyCarTimes > times)
                {
                    SkillConfig.GetInstance().carSkill_FlyCarStatus = false;
                }
                else
                {
                    SkillConfig.GetInstance().carSkill_FlyCarStatus = true;
                    // startGameFlyCar works as a one-shot: when set, it is cleared and
                    // isShowCarSkill_FlyCarStatus is raised, so only the first enabled call after
                    // it is set asks for the show.
                    if (GameBuff.GetInstance().startGameFlyCar)
                    {
                        GameBuff.GetInstance().startGameFlyCar = false;
                        SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus = true;
                    }
                    else
                    {
                        SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus = false;
                    }
                }

                //设置SkillConfig值
                switch (continueType)
                {
                    // subType 1 copies currentRoleFlyCarTime, while 4 and 5 both take specialVal
                    // as is, without the percent scaling SkillEffectFactory uses.
                    case 0:
                        break;
                    case 1:
                        SkillConfig.GetInstance().carSkill_FlyCarTime = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        //设置SkillConfig值
                        SkillConfig.GetInstance().carSkill_FlyCarTime = tempSkillEffectEntity.specialVal;
                        break;
                    case 5:
                        //设置SkillConfig值
                        SkillConfig.GetInstance().carSkill_FlyCarTime = tempSkillEffectEntity.specialVal;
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
                //==========当前技能使用次数====
                SkillConfig.GetInstance().protectStatusBySpecialClassTimes += 1;

                // Same counting rule as the fly car: protection stays on while the count is within
                // conditionLimit, and GameBuff.superProtect is consumed once to raise
                // isShowProtectStatusBySpecialClass.
                if (SkillConfig.GetInstance().protectStatusBySpecialClassTimes > times)
                {
                    SkillConfig.GetInstance().protectStatusBySpecialClass = false;
                }
                else
                {
                    SkillConfig.GetInstance().protectStatusBySpecialClass = true;
                    if (GameBuff.GetInstance().superProtect)
                    {
                        GameBuff.GetInstance().superProtect = false;
                        SkillConfig.GetInstance().isShowProtectStatusBySpecialClass = true;
                    }
                    else
                    {
                        SkillConfig.GetInstance().isShowProtectStatusBySpecialClass = false;
                    }
                }

                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                // Case 8 sets the flag on every call, with no counter or limit.
                SkillConfig.GetInstance().thirdJumpStatusBySpecialClass = true;
                break;
            case 9:
                SkillConfig.GetInstance().carSkill_CanNotEatMouseStatus = true;
                break;
            case 10:
                break;
            case 11:
                // Case 11 increments the same carSkill_FlyCarTimes counter as case 1, so uses of
                // both effects add to one count. Unlike case 1, its subType 4 sets no time.
                SkillConfig.GetInstance().carSkill_FlyCarTimes += 1;
                if (SkillConfig.GetInstance().carSkill_FlyCarTimes > times)
                {
                    SkillConfig.GetInstance().carSkill_FlyCarStatus = false;
                }
                else
                {
                    SkillConfig.GetInstance().carSkill_FlyCarStatus = true;
                    if (GameBuff.GetInstance().startGameFlyCar)
                    {
                        GameBuff.GetInstance().startGameFlyCar = false;
                        SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus = true;
                    }
                    else
                    {
                        SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus = false;
                    }
                }

                //设置SkillConfig值
                switch (continueType)
                {
                    case 0:
                        break;
                    case 1:
                        SkillConfig.GetInstance().carSkill_FlyCarTime = SkillConfig.GetInstance().currentRoleFlyCarTime;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        //设置SkillConfig值
                        SkillConfig.GetInstance().carSkill_FlyCarTime = tempSkillEffectEntity.specialVal;
                        break;
                    case 6:
                        break;
                    default:
                        break;
                }

                break;
            case 12:

                break;
            case 13:

                break;
        }
    }


    //死亡自动释放技能
    private void DeathGameAutoRelease(int _skillId)
    {

        //得到当前技能的实体
        SkillEntity tempSkillEntity = SkillParseXml.GetSkillEntityById(_skillId);
        //得到当前技能效果的实体
        SkillEffectEntity tempSkillEffectEntity = SkillEffectParseXml.GetSkillEffectEntityById(tempSkillEntity.skillEffectVal[0]);
        //得到当前实体的持续类型
        int continueType = tempSkillEffectEntity.subType;
        //得到当前技能效果的第二个参数，也就是具体的效果
        int skillEffectType = tempSkillEffectEntity.type[1];
        //得到当前技能次数的限定值
        int times = tempSkillEntity.conditionLimit;

        // Only effect type 7 acts. carSkill_FreeRelifeTimes rises on each call, and the status
        // stays true until the count exceeds conditionLimit. For example, limit 1 allows the first
        // call and disables the status on the second.
        switch (skillEffectType)
        {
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
            case 7:
                SkillConfig.GetInstance().carSkill_FreeRelifeTimes += 1;
                if (SkillConfig.GetInstance().carSkill_FreeRelifeTimes > times)
                {
                    SkillConfig.GetInstance().carSkill_FreeRelifeStatus = false;
                }
                else
                {
                    SkillConfig.GetInstance().carSkill_FreeRelifeStatus = true;
                }
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:

                break;
            case 12:

                break;
            case 13:

                break;
        }
    }

}
