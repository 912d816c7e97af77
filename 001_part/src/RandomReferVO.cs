/*
 * Data for one recommended player: friendId, nickName and a list of driver ids. Each property
 * reads and writes its own backing field with no checks. The list property stores the list it is
 * given, so it is null until set.
 */
using System.Collections.Generic;

public class RandomReferVO
{
    public RandomReferVO()
    {
    }
    /// <summary>
    /// 推荐好友Id
    /// </summary>
    private long mg;
    public long friendId
    {
        get
        {
            return mg;
        }
        set
        {
            mg = value;
        }
    }
    /// <summary>
    /// 推荐用户昵称
    /// </summary>
    private string mh;
    public string nickName
    {
        get
        {
            return mh;
        }
        set
        {
            mh = value;
        }
    }
    /// <summary>
    /// 司机ids
    /// </summary>
    private List<int> mi;
    public List<int> driverId
    {
        get
        {
            return mi;
        }
        set
        {
            mi = value;
        }
    }
}
