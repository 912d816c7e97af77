/// <summary>
/// task reward request.
/// </summary>
public class PlayerTaskRewardRequest : RequestVO {
	int _taskId;
	
	public PlayerTaskRewardRequest ()
	{
	}

	/// <summary>
	/// Gets or sets the task identifier.
	/// </summary>
	/// <value>The task identifier.</value>
	public int taskId {
		get {
			return _taskId;
		}
		set {
			_taskId = value;
		}
	}

	/// <summary>
	/// Module 6, command 1 is the message key sent for this request.
	/// </summary>
	public override void SetMsgKey ()
	{
		module = 6;
		cmd = 1;
	}
}
