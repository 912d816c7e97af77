
//描叙：客户端请求服务器(首冲回报给服务端发送的request)

public class FirstTopupRequest : RequestVO
{

    /// <summary>
    /// Same key as FirstTopupResponse; this request carries no fields.
    /// </summary>
    public override void SetMsgKey()
    {
        this.module = 0x0D;
        this.cmd = 0x01;
    }

}
