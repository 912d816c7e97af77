/// <summary>
/// 邮件系统
/// </summary>
public class MailData
{
    /// <summary>
    /// Held as a byte, so values run from 0 to 255.
    /// </summary>
    public byte mailType
    {
        get;
        set;
    }

    public int whichMail
    {
        get;
        set;
    }
}
