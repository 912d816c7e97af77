/*
 * Shows one task row. SetValue fills the icon, text, progress and reward from a PlayerTaskVO plus
 * the task data looked up by id, and chooses which state widget is visible. It also keeps the task
 * id, state and target, which the mediator reads on button clicks.
 */
using UnityEngine;

/// <summary>
/// Task item view.
/// </summary>
public class TaskItemView : MonoBehaviour {
	private UISprite icon;
	
	private UILabel describe;
	
	private UISlider slider;
	
	private UILabel currentNum;
	
	private UISprite awardIcon;
	
	private UILabel awardCount;
	
	public UIButton CompleteBtn;
	
	public UIButton GetRewardBtn;

	public UISprite CompleteIcon;

	public int state = 0;

	public int taskSum = 0;

	public int currentTaskId = 0;
	
	public TaskItemView(){}
	
	public void Awake()
	{
		Init ();
	}
	
	/// <summary>
	///     Init this instance.
	///     获取组件.
	/// </summary>
	private void Init() 
	{
		// Widgets are fetched from GetCommponent by fixed index 0 to 8, so the prefab's list order
		// must match. The two public buttons and the icon are overwritten here.
		var commpent = GetComponent<GetCommponent>();
		icon = commpent.GetDefaultGB<UISprite>(0);
		describe =commpent.GetDefaultGB<UILabel> (1);
		slider = commpent.GetDefaultGB<UISlider> (2);
		currentNum = commpent.GetDefaultGB<UILabel> (3);
		awardIcon =commpent.GetDefaultGB<UISprite> (4);
		awardCount =commpent.GetDefaultGB<UILabel> (5);
		CompleteBtn =commpent.GetDefaultGB<UIButton> (6);
		GetRewardBtn =commpent.GetDefaultGB<UIButton>(7);
		CompleteIcon = commpent.GetDefaultGB<UISprite>(8);
	}
	
	/// <summary>
	///     Sets the value.
	///     设置控件数据
	/// </summary>
	/// <param name="taskVo"> 传入要设置的数据 </param>
	public void SetValue(PlayerTaskVO taskVo) 
	{
		currentTaskId = taskVo.taskId;
		var task = TaskParseXml.GetTaskById(taskVo.taskId);
		icon.spriteName = task.icon;
		taskSum = taskVo.targetNum;
		// Every X in the description text is replaced by the target count.
		describe.text = task.description.Replace ("X", taskSum.ToString ());
		// Progress above the target is shown as the target, so 7 of 5 becomes 5/5.
		if(taskVo.curNum >= taskSum)
		{
			taskVo.curNum = taskSum;
		}
		currentNum.text = string.Format("{0}{1}{2}",taskVo.curNum,"/",taskSum);
		SliderProgress (taskVo.curNum);
		awardIcon.spriteName = task.rewardIcon;
		// Only reward types 1 to 3 set the count label; other types leave its previous text.
		switch(task.rewardList[0]) {
		case 1:
			awardCount.text =string.Format("{0}{1}","X",taskVo.rewardNum) ;
			break;
		case 2:
			awardCount.text =string.Format("{0}{1}","X",taskVo.rewardNum) ;
			break;
		case 3:
			awardCount.text =string.Format("{0}{1}","X",taskVo.rewardNum) ;
			break;
		}
		
		state = taskVo.state;
		// State 0 shows the go-to-task button, 1 the reward button and 2 the done icon; other
		// values leave visibility unchanged.
		switch(state) {
		case 0:
			CompleteBtn.gameObject.SetActive(true);
			GetRewardBtn.gameObject.SetActive(false);
			CompleteIcon.gameObject.SetActive(false);
			break;
		case 1:
			CompleteBtn.gameObject.SetActive(false);
			GetRewardBtn.gameObject.SetActive(true);
			CompleteIcon.gameObject.SetActive(false);
			break;
		case 2:
			CompleteBtn.gameObject.SetActive(false);
			GetRewardBtn.gameObject.SetActive(false);
			CompleteIcon.gameObject.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	///     Sliders the progress.
	/// </summary>
	/// <param name="current">current</param>
	public  void SliderProgress(int current) 
	{
		if(current > taskSum)
		{
			current = taskSum;
		} 
		// The float cast avoids integer division, so 3 of 5 gives 0.6, not 0. Clamping keeps 7 of
		// 5 at 1.
		slider.value = (float)current / taskSum;
	}
}
