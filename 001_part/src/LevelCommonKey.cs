/// <summary>
/// Land kinds, the values of TempValue.curLandType.
/// </summary>
public enum LevelCommonKey
{
    CityLand = 0,           //一期主城地面
    SkyLand = 1,            //一期飞天
    XBoss2SpaceLand = 2,    //二期太空
    XBoss3SpaceLand = 3,
}
