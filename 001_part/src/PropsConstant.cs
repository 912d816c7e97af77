/// <summary>
/// Ids of the six bought buffs whose state FinishGameReq reports (the same ids as GameBuffID).
/// </summary>
public enum PropsConstant
{
    PROP_ID_START_FLY = 40004,      //开局飞行
    PROP_ID_DEATH_FLY = 40005,      //死神飞行
    PROP_ID_SUPER_PROTECT = 40006,  //保护玉米
    PROP_ID_SUPER_FLY = 40007,      //无敌飞行
    PROP_ID_FINIAL_FLY = 40008,     //终极飞行
    PROP_ID_ANOTHER_PLAYER = 40009, //分身
}
