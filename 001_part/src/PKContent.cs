/// <summary>
/// State of the PK (duel) in progress, shared by the friend list, the mail panel, the main screen
/// and the result screen. isPK marks a challenge this player sent (to friendId); acceptFriendPk
/// marks a challenge accepted from the mail acceptPkMailId. Player2* describe the opponent.
/// </summary>
public class PKContent
{
	private static PKContent instance = null;

	public bool isPK = false;
	public bool acceptFriendPk = false;
	public long acceptPkMailId = 0;
	public long friendId = 0;

	public long Player2Id = 0;
	public string Player2Name = null;
	/// <summary>
	/// Sprite name of the opponent's avatar.
	/// </summary>
	public string TouXiangName = null;

	public static PKContent GetInstance()
	{
		if (instance == null)
		{
			instance = new PKContent();
		}
		return instance;
	}

	/// <summary>
	/// Called when a challenge is sent from the friend list: the challenged friend is the opponent.
	/// </summary>
	public void SetValue(bool _isPK, long _friendId, string _name, string _touXiangName)
	{
		isPK = _isPK;
		friendId = _friendId;
		Player2Id = _friendId;
		Player2Name = _name;
		TouXiangName = _touXiangName;
	}

	/// <summary>
	/// Opponent pushed by the server; the avatar is the icon of the opponent's first driver.
	/// </summary>
	public void SetPkInfoResponseValue(PkInfoResponse response)
	{
		Player2Id = response.friendId;
		Player2Name = response.nickName;
		if (response.driverId != null && response.driverId.Count > 0)
		{
			TouXiangName = NewPropParseXML.GetPropById(response.driverId[0]).icon;
		}
	}

	/// <summary>
	/// Drops the shared instance, so the next GetInstance call starts with no PK.
	/// </summary>
	public void ClearAll()
	{
		instance = null;
	}
}
