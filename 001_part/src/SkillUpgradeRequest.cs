/// <summary>
/// Upgrades the skill skillId by one level. Keyed module 5, cmd 1, shared with SkillUpgradeResponse.
/// </summary>
public class SkillUpgradeRequest : RequestVO
{
	private byte _skillId;

	public SkillUpgradeRequest()
	{
	}

	public byte skillId
	{
		get{ return _skillId; }
		set{ _skillId = value; }
	}

	public override void SetMsgKey()
	{
		module = 5;
		cmd = 1;
	}
}
