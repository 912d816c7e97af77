/*
 * Data record for one pet: its id, a skill dictionary, the number of identical pets obtained and a
 * byte upgrade state.
 */
using System.Collections.Generic;

public class PlayerpetVO
{
    private int _petId;
    /// <summary>
    /// 宠物id
    /// </summary>
    public int petId
    {
        get { return _petId; }
        set { _petId = value; }
    }

    /// <summary>
    /// Starts null until assigned, so readers must check it before indexing or adding entries.
    /// </summary>
    private Dictionary<int, int> _skillDict;
    /// <summary>
    /// 宠物技能
    /// </summary>
    public Dictionary<int, int> skillDict
    {
        get { return _skillDict; }
        set { _skillDict = value; }
    }

    private int _petSameCount;
    /// <summary>
    /// 获得同样宠物的数目
    /// </summary>
    public int petSameCount
    {
        get { return _petSameCount; }
        set { _petSameCount = value; }
    }

    private byte _promoteState;
    /// <summary>
    /// 升级状态
    /// </summary>
    public byte promoteState
    {
        get { return _promoteState; }
        set { _promoteState = value; }
    }
}
