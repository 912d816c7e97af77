/// <summary>
/// Prop kinds as the propType column of propConfig.xml numbers them (see Prop_type in Define.cs).
/// </summary>
public class NewPropVO
{
    public enum Prop_type
    {
        TYPE_DRIVER = 1,
        TYPE_CAR = 2,
        TYPE_WHEEL = 3,
        TYPE_HELP = 4,      //buff
        TYPE_BONUS = 5,
    }
}
