/// <summary>
/// Module of the upgrade messages (SerNameChildClassEnum holds their commands). No other message
/// uses module 12.
/// </summary>
public enum SerNameEnum
{
    Special = 12,
}
