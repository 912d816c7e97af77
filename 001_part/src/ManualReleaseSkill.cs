/*
 * Handles a manually released skill. ReleaseSkill marks the manual release on
 * SkillConfig.GetInstance(), copies the skill's consume cost and use limit, and reads its effect
 * type and first effect id. Only the pure-effect type is acted on, by passing both ids to a new
 * SkillEffectFactory.
 */
using UnityEngine;
public class ManualReleaseSkill : SubjectiveSkill
{
    private enum SkillEffectType
    {
        pureEffect = 1,//纯效果的使用
        specialLevel = 2,
        changeCornToCellectGood = 3, // 获取玉米变为收玉米的好处
        callBoss = 4
    }
    private enum BossType
    {
        Pig = 1,
        Egle = 2
    }


    //判断当前技能效果的类型
    private int effectType = 0;
    //判断当前技能效果ID值
    private int effectId = 0;

    public void ReleaseSkill(int skillId)
    {
        // These two writes come before the record lookup, so they stay set even if the lookup or a
        // later step throws.
        SkillConfig.GetInstance().manualReleaseSkillStatus = true;
        SkillConfig.GetInstance().manualReleaseSkillId = skillId;

        //======得到基本属性========
        SkillEntity tempSkillModel = SkillParseXml.GetSkillEntityById(skillId);
        SkillConfig.GetInstance().consumeCorn = tempSkillModel.consume;
        SkillConfig.GetInstance().releaseSkillTimes = tempSkillModel.conditionLimit;

        //======得到效果属性========
        effectType = tempSkillModel.skillEffectType;
        // Only the first entry of skillEffectVal is read, so the array must hold at least one id.
        effectId = tempSkillModel.skillEffectVal[0];

        SkillEffectFactory effectFactory = new SkillEffectFactory();
        // Types 2, 3, 4 and any unlisted value fall through with no effect, though the SkillConfig
        // writes above have already happened.
        switch (effectType)
        {

            case (int)SkillEffectType.pureEffect:
                effectFactory.SetEffectValue(skillId, effectId);
                break;
            case (int)SkillEffectType.specialLevel:

                break;
            case (int)SkillEffectType.changeCornToCellectGood:

                break;
            case (int)SkillEffectType.callBoss:

                break;
        }

    }
}
