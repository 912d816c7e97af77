/// <summary>
/// 红点: state of a red dot on the main screen. The values are the task, achievement and gift-bag
/// states that are passed in (0 not done, 1 done and claimable, 2 claimed).
/// </summary>
public class Hongdian
{
    public enum RedPoint
    {
        Led_Hide = 0,
        Led_show = 1,
        Led_Dellook = 2,
    }
}
