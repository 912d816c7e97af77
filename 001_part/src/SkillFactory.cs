/*
 * Reads a skill's type through SkillParseXml and hands its id to a newly created ISkillFactory.
 * Type 1 goes to SubjectiveSkillFactory, type 2 to ObjectiveSkillFactory, and any other type is
 * ignored. ObjectiveOrSubjective keeps the last type read.
 */
using UnityEngine;

public class SkillFactory
{
    //==============判断客观性技能还是主观性技能变量==============
    private int ObjectiveOrSubjective = 0;
    private enum ObjectiveOrSubjectiveType
    {
        SubjectiveType = 1,
        ObjectiveType = 2
    }

    //=====判断所使用的工厂类=====
    public void CheckCurrentSkill(int skillId)
    {
        //总工厂决定使用的子工厂
        ObjectiveOrSubjective = SkillParseXml.GetSkillEntityById(skillId).type;

        //声明接口指向
        ISkillFactory tempSkillFactory;

        // Each call builds a new sub-factory, uses it once and drops it.
        switch (ObjectiveOrSubjective)
        {
            case (int)ObjectiveOrSubjectiveType.SubjectiveType:
                tempSkillFactory = new SubjectiveSkillFactory();
                tempSkillFactory.ShowSkill(skillId);
                break;
            case (int)ObjectiveOrSubjectiveType.ObjectiveType:
                tempSkillFactory = new ObjectiveSkillFactory();
                tempSkillFactory.ShowSkill(skillId);
                break;
            default:
                break;
        }
    }

}
