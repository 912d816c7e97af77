/// <summary>
/// Achievement states as the server sends them in AchievementVO.status.
/// </summary>
public class Achivement
{
    public enum Get_Reward_Type
    {
        GET_COMPLETE = 1,   //已达成，可领取
    }
}
