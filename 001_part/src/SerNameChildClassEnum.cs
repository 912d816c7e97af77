/// <summary>
/// Commands of SerNameEnum.Special.
/// </summary>
public enum SerNameChildClassEnum
{
    CarUpgrade = 1,
    RoleUpgrade = 2,
}
