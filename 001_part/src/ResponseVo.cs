/// <summary>
/// Base of every response. SetMsgKey, called from the constructor, sets module and cmd, so a blank
/// instance already knows its key. These are fields, not properties, so Reflection reads only the
/// subclass properties from the body; module, cmd and status come from the frame header.
/// </summary>
public class ResponseVo
{
    public int module;

    public int cmd;

    public short status;

    public ResponseVo()
    {
        SetMsgKey();
    }

    public virtual void SetMsgKey()
    {
    }

    /// <summary>
    /// Same format as Response.GetKey, for example "3_7".
    /// </summary>
    public string GetKey()
    {
        return module + "_" + cmd;
    }
}
