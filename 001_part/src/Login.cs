/*
 * Outgoing login request keyed module 1, command 1, the same pair as LoginRes, holding platform,
 * credential, client version and device fields as plain properties.
 */
using UnityEngine;



public class Login : RequestVO {
    private int _platformId;
    private string _token;
	private string _version;
	private string _userName;
	private string _userPwd;

	private string _deviceTypeNo;
	private string _deviceID;
	private string _deviceSys;

    public Login()
    {

    }

     /// <summary>
     /// LoginCommand overwrites platformId, token and version just before sending, so any values
     /// the notification's sender set for these three are replaced.
     /// </summary>
     public int platformId
    {
        get
        {
            return this._platformId;
        }
        set
        {
            this._platformId = value;
        } 
    } 


    public string token
    {
        get
        {
            return this._token;
        }
        set
        {
            this._token = value;
        } 
    }
	public string version
	{
		get
		{
			return this._version;
		}
		set
		{
			this._version = value;
		} 
	}

    /// <summary>
    /// userName and userPwd, like the three device fields, are left to whoever builds the request;
    /// LoginCommand passes them through untouched.
    /// </summary>
    public string userName
    {
        get { return _userName; }
        set { _userName = value; }
    }

    public string userPwd
    {
        get { return _userPwd; }
        set { _userPwd = value; }
    }
	public string deviceTypeNo
	{
		get { return _deviceTypeNo; }
		set { _deviceTypeNo = value; }
	}
	public string deviceID
	{
		get { return _deviceID; }
		set { _deviceID = value; }
	}
	public string deviceSys
	{
		get { return _deviceSys; }
		set { _deviceSys = value; }
	}
	 public override void SetMsgKey()
     {

         base.module =1;
         base.cmd =1;
     }
   
}
