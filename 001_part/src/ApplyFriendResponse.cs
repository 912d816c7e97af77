/*
 * Defines five incoming message types for the friend, worship and PK features. Each is a plain
 * property bag whose SetMsgKey fixes the module and command pair that identifies it. Friend
 * messages use module 8 (commands 0, 1 and 3), and the worship and PK messages use module 9
 * (commands 1 and 0). FriendProxy registers four of these types, so their arrival is republished
 * to views as notifications.
 */
using System.Collections.Generic;

public class StartWorshipResponse : ResponseVo
{
    private long _id;


    public StartWorshipResponse()
	{
	}

    public long id
    {
        get { return _id; }
        set { this._id = value; }
    }
	public override void SetMsgKey()
    {
        this.module = 9;
        this.cmd = 1;
    }
}

public class StartPkResponse : ResponseVo
{
    private long _id;


    public StartPkResponse()
    {
    }

    public long id
    {
        get { return _id; }
        set { this._id = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 9;
        this.cmd = 0;
    }
}

public class NewFriendResponse : ResponseVo
{
    private PlayerFriendVO _playerFriendVO;

    public NewFriendResponse()
    {
    }

    public PlayerFriendVO playerFriendVO
    {
        get { return _playerFriendVO; }
        set { this._playerFriendVO = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 8;
        this.cmd = 3;
    }
}

/// <summary>
/// Result of a friend lookup: an error code alongside the found player's id, nickname and list of
/// driver ids.
/// </summary>
public class GetNickNameResponse : ResponseVo
{
    private short _erroCode;

    private long _friendId;
    private string _nickName;
    private List<int> _driverId;


    public GetNickNameResponse()
	{
		
	}

    public short erroCode
    {
        get { return _erroCode; }
        set { this._erroCode = value; }
    }

    public long friendId
    {
        get { return _friendId; }
        set { this._friendId = value; }
    }

    public string nickName
    {
        get { return _nickName; }
        set { this._nickName = value; }
    }
    public List<int> driverId
    {
        get { return _driverId; }
        set { this._driverId = value; }
    }
    public override void SetMsgKey()
    {
        this.module = 8;
        this.cmd = 0;
    }

};

/// <summary>
/// Module 8, command 1 pairs this reply with ApplyFriendRequest.
/// </summary>
public class ApplyFriendResponse : ResponseVo
{
    private string _nickName;

    public ApplyFriendResponse()
    {
    }

    public string nickName
    {
        get { return _nickName; }
        set { this._nickName = value; }
    }

    public override void SetMsgKey()
    {
        this.module = 8;
        this.cmd = 1;
    }

}
