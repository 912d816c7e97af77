/*
 * Shows the current daily task from the PlayerTask singleton: its description, progress, reward
 * icons and finish state. Awake pulls every widget out of the GetCommponent slots, and Start
 * registers the PlayerTaskMediator and draws the task. The mediator calls initTask again when a
 * reward notification arrives. OnDestroy unregisters the mediator, so the view and mediator live
 * and die together.
 */
using UnityEngine;

public class PlayerTaskView : MonoBehaviour
{

    public UIButton closeBtn;
    public UILabel everydayTaskNum;
    public UILabel taskDescribe;
    public UISprite icon1;
    public UILabel icon1label;
    public UISprite awardIcon1;
    public UISprite backgound1;

    public UISprite icon2;
    public UILabel icon2label;
    public UISprite awardIcon2;
    public UISprite backgound2;

    public UIButton finishTask;

    public UISprite NotFinish;
    public UILabel timeLine;

    public UILabel finishTodayTask;

    public UIGrid grid;
    
    void IsHideIcon1(bool isActive)
    {
        icon1.enabled = isActive;
        icon1label.enabled = isActive;
        awardIcon1.enabled = isActive;
        backgound1.enabled = isActive;
    
    }
    void IsHideIcon2(bool isActive)
    {
        icon2.enabled = isActive;
        icon2label.enabled = isActive;
        awardIcon2.enabled = isActive;
        backgound2.enabled = isActive;
    }
    public void Awake()
    {
        Init();
    }

	private void Init()
	{
        // The slot indices must match the order of objects in the GetCommponent list on the
        // prefab; the backgrounds sit at 12 and 13, after the finish button and the timeline.
        GetCommponent commbase = GetComponent<GetCommponent>();
        closeBtn = commbase.GetDefaultGB<UIButton>(0);
        everydayTaskNum = commbase.GetDefaultGB<UILabel>(1);
        taskDescribe = commbase.GetDefaultGB<UILabel>(2);
        icon1 = commbase.GetDefaultGB<UISprite>(3);
        icon1label = commbase.GetDefaultGB<UILabel>(4);
        awardIcon1 = commbase.GetDefaultGB<UISprite>(5);

        icon2 = commbase.GetDefaultGB<UISprite>(6);
        icon2label = commbase.GetDefaultGB<UILabel>(7);
        awardIcon2 = commbase.GetDefaultGB<UISprite>(8);

        finishTask = commbase.GetDefaultGB<UIButton>(9);

        NotFinish = commbase.GetDefaultGB<UISprite>(10);
        timeLine = commbase.GetDefaultGB<UILabel>(11);
        backgound1 = commbase.GetDefaultGB<UISprite>(12);
        backgound2 = commbase.GetDefaultGB<UISprite>(13);

        finishTodayTask = commbase.GetDefaultGB<UILabel>(14);

        grid = commbase.GetDefaultGB<UIGrid>(15);
        
	}
    void Start()
    {
        // Registration happens in Start, after Awake has filled closeBtn and finishTask, which the
        // mediator's constructor reads.
        ApplicationFacade.GetInstance().RegisterMediator(new PlayerTaskMediator(PlayerTaskMediator.NAME, this));
        // The label for the reward area is the UILabel on the grid's parent, not one of the
        // GetCommponent slots.
        finishLabel = grid.transform.parent.gameObject.GetComponent<UILabel>();
        finishLabel.enabled = false;
        timeLine.text = "";
        initTask();
    }
    UILabel finishLabel;
    public void initTask()
    {
        // Reward icons from the previous draw are removed first, so repeated calls do not stack
        // icons.
        ClearGrid();     
        if (PlayerTask.GetInstance().curOrder == 1)
        {
            finishLabel.enabled = true;
            grid.gameObject.SetActive(true);
        }
        finishLabel.enabled = true;
        byte status = PlayerTask.GetInstance().status;
        // Shows the daily counter, for example curOrder 3 gives "(3/5)".
        everydayTaskNum.text = string.Format("{0}{1}{2}", "(", PlayerTask.GetInstance().curOrder, "/5)");
        Task item = TaskParseXml.GetTaskById(PlayerTask.GetInstance().taskId);
        string description = item.description;
        switch (PlayerTask.GetInstance().taskId)
        {
            // Counted tasks replace '*' in the description with the target and show progress:
            // description "Run * m" with targetNum 500 and goalNum 120 shows "Run 500 m" and a
            // progress of 120/500.
            case (int)GAMEPLAY.RUNNING_DISTANCE:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);
              
                break;
            case (int)GAMEPLAY.KILL_DRAGON:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            case (int)GAMEPLAY.KILL_STRIKE:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            case (int)GAMEPLAY.KILL_MONSTER:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            case (int)GAMEPLAY.COLLECT_CORN:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            case (int)GAMEPLAY.COLLECT_DIAMOND:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            case (int)GAMEPLAY.FIRE_ARROW:
                taskDescribe.text = description.Replace("*", PlayerTask.GetInstance().targetNum.ToString());
                timeLine.text = string.Format("{0}{1}{2}{3}", "已完成：", PlayerTask.GetInstance().goalNum, "/", PlayerTask.GetInstance().targetNum);

                break;
            // These task types show the description as written and leave timeLine with whatever
            // text it already had.
            case (int)GAMEPLAY.ITEM_COLLECTION:
                taskDescribe.text = description;
                break;
            case (int)GAMEPLAY.SKILL_RELEASE:
                taskDescribe.text = description;
                break;
            case (int)GAMEPLAY.WEAPONS_SKILL_RELEASE:
                taskDescribe.text = description;
                break;
            case (int)GAMEPLAY.USE_SKILL_PROP:
                taskDescribe.text = description;
                break;
            case (int)GAMEPLAY.USE_JETPACK_PROP:
                taskDescribe.text = description;
                break;
        }

        AddAwardIcon();
        // Status 1 shows the not-finished marker, 2 hides it, and 3 switches the panel to its
        // finished-for-today state; other values change nothing here.
        switch (status)
        {
            case 1:
                NotFinish.gameObject.SetActive(true);
                break;
            case 2:
                NotFinish.gameObject.SetActive(false);
                break;
            case 3:
                IsFinishTodayTask(true);
                break;
        }
    }
    void AddAwardIcon()
    {
        int length = PlayerTask.GetInstance().rewardList.Count;

        // Only rewards with propId 1 or 2 get an icon; other props are skipped. The grid is laid
        // out again after each reward.
        for (int i = 0; i < length; i++)
        {
            switch (PlayerTask.GetInstance().rewardList[i].propId)
            {
                case 1:
                    AddNewIcon(i, 1);
                    break;
                case 2:
                    AddNewIcon(i, 2);
                    break;

            }
            grid.Reposition();
        }

    }
    void AddNewIcon(int i, int tempId)
    {
        // Each icon is a fresh instance of the Icon prefab, parented to the grid. Its label is "X"
        // followed by the count, so 200 becomes "X200", and its sprite comes from the prop with
        // the given id.
        GameObject item = ResManager.Load("Prefab/Main/Icon");
        GameObject icon = NGUITools.AddChild(grid.gameObject, item);
        AwardIcon iconItem = icon.GetComponent<AwardIcon>();
        string temp = string.Format("{0}{1}", "X", PlayerTask.GetInstance().rewardList[i].count);
        iconItem.SetIconValue(temp, NewPropParseXML.GetPropById(tempId).icon);
    }

    public void ClearGrid()
    {
        GameUtils.ClearUIGrideList(grid.gameObject, grid);
    }

    /// <summary>
    /// Hides the reward grid and its label. When isFinish is true, it also hides the claim button
    /// and the description block and shows the finished message.
    /// </summary>
    public void IsFinishTodayTask(bool isFinish)
    {
        grid.gameObject.SetActive(false);
        finishLabel.enabled = false;
        finishTask.gameObject.SetActive(!isFinish);
        taskDescribe.transform.parent.gameObject.SetActive(!isFinish);
        finishTodayTask.enabled = isFinish;
        // Wraps the existing message text in NGUI bold and colour markup.
        finishTodayTask.text = string.Format("{0}{1}{2}", "[b][7e4a02]", finishTodayTask.text, "[-][-]");
    }
    void OnDestroy()
    {
        // The mediator is removed by name, the same name it was registered with in Start.
        ApplicationFacade.GetInstance().RemoveMediator(PlayerTaskMediator.NAME);
    }
    
}
