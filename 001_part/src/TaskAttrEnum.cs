/// <summary>
/// Task ids counted when an in-run prop is used (see TaskId).
/// </summary>
public enum TaskAttrEnum
{
    FLY = 14,       //todayFlyCarInGame
    USE_PROP = 16,  //todayGetPropInGame
}
