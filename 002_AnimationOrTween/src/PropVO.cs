/// <summary>
/// The pushPropType codes 0 to 13 match, in order, the CNString messages carLight through
/// carFly700.
/// </summary>
public class PropVO
{

    public PropVO() 
    {

    }
    //道具Id
    public int propId
    {
        get;
        set;
    }

    //道具数量
    public int count
    {
        get;
        set;
    }

    /// <summary>
    /// 0：车头灯
    /// 1:减震器
    /// 2：拦截boss
    /// 3：开场飞车
    /// 4：玉米守护
    /// 5：玉米+200
    /// 6：玉米+350
    /// 7：玉米+650
    /// 8: diamond:钻石+1
    /// 9：玉米*2
    /// 10：吸玉米
    /// 11：飞车200
    /// 12：飞车500
    /// 13：飞车700
    /// </summary>
    public byte pushPropType
    {
        get;
        set;
    }




}
