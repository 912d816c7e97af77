/// <summary>
/// Kinds of lottery prize. Pet, Prop, Corn and Diamond use the reward type numbers that
/// UserInfos.ShowRewardAtlas picks the atlas by.
/// </summary>
public enum LotteryAwardType
{
    Pet = 3,
    Prop = 4,
    Corn = 5,
    Diamond = 6,
    CornPart = 7,   //玉米碎片
    Mileage = 8,    //里程
}
