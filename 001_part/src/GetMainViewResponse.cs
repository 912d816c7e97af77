/*
 * Data holder for the module 2, command 2 response that GetMainViewProxy forwards: rankings,
 * props, skills, friends, mail, achievements, pets, tasks and four gift lists. Every member is a
 * plain get/set pair over a backing field, so each list stays null until something assigns it, and
 * readers should expect null.
 */
using System.Net.Sockets;
using LitJson;
using System.Collections.Generic;


public class GetMainViewResponse : ResponseVo
{
	private List<PlayerRankingResult> _resultList;	
	private List<PlayerPropVO> _allPropList;	
	/// <summary>
	/// Keyed byte to byte, the same shape as SkillListResponse.skillDict.
	/// </summary>
	private Dictionary<byte,byte> _skillListResponse;
	private List<PlayerFriendVO> _friendList;	
	private List<PlayerMailVO> _mailList;	
	private List<AchievementVO> _achievementList;
	private List<PlayerpetVO> _playerPetList;
	/// <summary>
	/// Both int members here default to 0, so an unassigned value cannot be told apart from an
	/// assigned 0.
	/// </summary>
	private int _selectedPetId;
	private List<PlayerTaskVO> _playerTaskList;
	private int _firstBuy;
	private List<GiftTopUpVO> _topUpGiftList;
	private List<GiftUpgradeVO> _upgradeGiftList;
	private List<GiftGameVO> _gameGiftList;
	/// <summary>
	/// The four gift lists each hold a different element type and are set independently.
	/// </summary>
	private List<GreatGiftVO> _greatGiftList;

	public GetMainViewResponse(){
	}

	public List<PlayerRankingResult> resultList
	{
		get{ return _resultList; }
		set{ _resultList = value; }
	}

	public List<PlayerPropVO> allPropList
	{
		get{ return _allPropList; }
		set{ _allPropList = value; }
	}

	public Dictionary<byte,byte> skillListResponse
	{
		get{ return _skillListResponse; }
		set{ _skillListResponse = value; }
	}

	public List<PlayerFriendVO> friendList
	{
		get{ return _friendList; }
		set{ _friendList = value; }
	}

	public List<PlayerMailVO> mailList
	{
		get{ return _mailList; }
		set{ _mailList = value; }
	}

	public List<AchievementVO> achievementList
	{
		get{ return _achievementList; }
		set{ _achievementList = value; }
	}

	public List<PlayerpetVO> playerPetList
	{
		get{ return _playerPetList; }
		set{ _playerPetList = value; }
	}

	public int selectedPetId
	{
		get{ return _selectedPetId; }
		set{ _selectedPetId = value; }
	}

	public List<PlayerTaskVO> playerTaskList
	{
		get{ return _playerTaskList; }
		set{ _playerTaskList = value; }
	}

	public int firstBuy
	{
		get{ return _firstBuy; }
		set{ _firstBuy = value; }
	}

	public List<GiftTopUpVO> topUpGiftList
	{
		get{ return _topUpGiftList; }
		set{ _topUpGiftList = value; }
	}


	public List<GiftUpgradeVO> upgradeGiftList
	{
		get{ return _upgradeGiftList; }
		set{ _upgradeGiftList = value; }
	}


	public List<GiftGameVO> gameGiftList
	{
		get{ return _gameGiftList; }
		set{ _gameGiftList = value; }
	}


	public List<GreatGiftVO> greatGiftList
	{
		get{ return _greatGiftList; }
		set{ _greatGiftList = value; }
	}



	public override void SetMsgKey()
	{
		module = 2;
		cmd = 2;
	}

}
