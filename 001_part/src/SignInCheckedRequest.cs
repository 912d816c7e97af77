/*
 * Sign-in check request that carries only its message key: module 14, command 2.
 */
using System.Net.Sockets;


public class SignInCheckedRequest : RequestVO
{
    public SignInCheckedRequest()
    {
    }
    public override void SetMsgKey()
    {
        this.module = 14;
        this.cmd = 2;
    }

}
