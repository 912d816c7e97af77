/// <summary>
/// Logic-free account record built from auto-properties; its userId is a string, whereas ranking
/// rows carry a long playerId.
/// </summary>
public class User
{

    public User() 
    {

    }

    
    public string phone
    {
        get;
        set;
    }

    public int status
    {
        get;
        set;
    }

    public string nickname
    {
        get;
        set;
    }

    public int loginErrorCnt
    {
        get;
        set;
    }

    public string userId
    {
        get;
        set;
    }

    public string name
    {
        get;
        set;
    }

   

}
