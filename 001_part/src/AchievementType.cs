/// <summary>
/// Achievement ids counted when a goods item is picked up (the same ids as AchievementId).
/// </summary>
public enum AchievementType
{
    CollectFlyStarCorn = 6,
    CollectMagicBanana = 7,
    SaveCallinDe = 8,
    CollectApple = 9,
    CollectMantyCorn = 10,
}
