/*
 * Defines AssistClass, with an abstract AddValue(float), and four subclasses. Each subclass stores
 * the value in one ...ByAssistClass score field on SkillConfig.GetInstance(): fly car, fly star,
 * award and press monster. The value replaces any earlier one instead of adding to it, and no
 * instance keeps state of its own.
 */
using UnityEngine;

//===========辅助性效果（赋值施加）：begin===========
public abstract class AssistClass
{
    public abstract void AddValue(float tempValue);
}


//Applied
public class IncreaseScoreInFlyCar : AssistClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseScoreInFlyCarByAssistClass = tempValue;
    }
}
//Applied
public class IncreaseScoreInFlyStar : AssistClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseScoreInFlyStarByAssistClass = tempValue;
    }
}
//Applied
public class IncreaseScoreInAward : AssistClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseScoreInAwardByAssistClass = tempValue;
    }
}
//Applied
public class IncreaseScoreInPressMonster : AssistClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseScoreInPressMonsterByAssistClass = tempValue;
    }
}



//===========辅助性效果：over===========
