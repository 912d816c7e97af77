/// <summary>
/// Base of every request. Subclasses set module and cmd in SetMsgKey, which the constructor calls,
/// and carry their body fields as public properties. Reflection writes the subclass properties
/// first and these two last, and NetworkSocket cuts the last KEY_LEN bytes, so module and cmd
/// travel only in the frame header.
/// </summary>
public class RequestVO
{
    public byte module { get; set; }

    public byte cmd { get; set; }

    public RequestVO()
    {
        SetMsgKey();
    }

    public virtual void SetMsgKey()
    {
    }
}
