using System.Collections.Generic;

/// <summary>
/// Logic-free record for one ranking row: driver ids in a list, a long player id, a best score and
/// a nickname, plus byte and int status fields.
/// </summary>
public class PlayerRankingResult{

    public PlayerRankingResult()
    {

    }

    public List<int> driverId
    {
        get;
        set;
    }

    public string nickName
    {
        get;
        set;
    }

    public int scoreMax
    {
        get;
        set;
    }

    public long playerId
    {
        get;
        set;
    }

    public byte isFriend
    {
        get;
        set;
    }

    public int addState
    {
        get;
        set;
    }




}
