/// <summary>
/// Kinds of sign-in reward (signInConfig.xml). PET, BOMEDY, MAIN_FOOD and CAN_DIAMOND use the
/// reward type numbers that GetRewardItem.ShowRewards draws (pet, prop, corn, diamond).
/// </summary>
public enum SignInRewardType
{
    PET = 3,
    BOMEDY = 4,         //炸弹
    MAIN_FOOD = 5,      //玉米
    CAN_DIAMOND = 6,    //钻石
    MAGNET = 7,         //磁铁
    SECOND_COIN = 8,
}
