/*
 * Two skill response shapes keyed to module 5: command 0 carries a byte-to-byte dictionary, and
 * command 1 one skill id and level.
 */
using System.Net.Sockets;
using LitJson;
using System.Collections.Generic;


public class SkillListResponse : ResponseVo
{
	private Dictionary<byte, byte> _skillDict;
	public SkillListResponse()
	{
	}

	public Dictionary<byte, byte> skillDict
	{
		get{ return _skillDict; }
		set{ _skillDict = value; }
	}

	public override void SetMsgKey()
	{
		module = 5;
		cmd = 0;
	}
}

public class SkillUpgradeResponse:ResponseVo
{
	
	/// <summary>
	/// SkillUpgradeProxy pairs this type with its handler.
	/// </summary>
	private byte _skillId;
	private byte _level;
	
	public SkillUpgradeResponse()
	{
	}
	
	public byte skillId
	{
		get{ return _skillId; }
		set{ _skillId = value; }
	}
	
	public byte level
	{
		get{ return _level; }
		set{ _level = value; }
	}

	public override void SetMsgKey()
	{
		module = 5;
		cmd = 1;
	}
}
