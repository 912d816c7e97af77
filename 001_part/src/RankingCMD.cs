/// <summary>
/// Commands of Module.RANKING (4/2 is the player group push).
/// </summary>
public enum RankingCMD
{
    PLAYER_RANKING = 1,
}
