/// <summary>
/// Pairs an integer code with a payload; the type parameter named User is generic and hides the
/// User class here.
/// </summary>
public class CommonResult<User>
{

    public CommonResult()
    {

    }

    public CommonResult(int code, User data)
    {
        this.code = code;
        this.user = data;
    }

    public int code
    {
        get;
        set;
    }

    public User user 
    {
        get;
        set;
    }
}
