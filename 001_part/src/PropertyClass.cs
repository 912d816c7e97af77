/*
 * Defines PropertyClass, whose AddValue takes a float, and six subclasses. Each subclass stores
 * that value in one ...ByPropertyClass field of SkillConfig.GetInstance(): car fly time, magnet
 * time, score, super time, corn, or fly star time. Each call replaces the field rather than adding
 * to it, and the classes hold no state of their own.
 */
using UnityEngine;

//===========属性值效果（属性增量）：begin===========
public abstract class PropertyClass
{
    public abstract void AddValue(float tempValue);
}

//Applied
public class IncreaseCarFlyTime : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        // SkillEffectFactory passes either the role's current fly time, a percent-scaled value or
        // the record's propVal here.
        SkillConfig.GetInstance().increaseCarFlyTimeByPropertyClass = tempValue;
    }
}
//Applied
public class IncreaseMagnetTime : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseMagnetTimeByPropertyClass = tempValue;
    }
}
//Applied
public class IncreaseScore : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseScoreByPropertyClass = tempValue;
    }
}
//Applied
public class IncreaseSuperTime : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseSuperTimeByPropertyClass = tempValue;
    }
}
//Applied
public class IncreaseCorn : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseCornByPropertyClass = tempValue;
    }
}
//Applied
public class IncreaseFlyStar : PropertyClass
{
    public override void AddValue(float tempValue)
    {
        SkillConfig.GetInstance().increaseFlyStarTimeByPropertyClass = tempValue;
    }
}
//===========属性值效果：over===========
