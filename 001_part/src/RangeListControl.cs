/*
 * Builds the ranking list from UserInfos.tempResultList, one RangeDetails prefab per entry with
 * rank icons. It registers its mediator in Start and removes it on destroy.
 */
using UnityEngine;

public class RangeListControl : MonoBehaviour {
	#region Common
	public GameObject Range_Grid;
	public UISprite rule;
	#endregion
	private int Hour;
	private int Minute;
	private int Second;
	private string hour;
	private string minute;
	private string second;
	UIGrid range_Grid;
	/// <summary>
	/// Init runs in Awake, before Start registers the mediator, so Range_Grid and rule are set when
	/// the mediator's constructor binds rule's click.
	/// </summary>
	void Awake()
	{
		Init();
	}

	private void Init()
	{
		GetCommponent getCom = this.gameObject.GetComponent<GetCommponent>();
		Range_Grid = getCom.defaultGameObject[0];
		rule = getCom.GetDefaultGB<UISprite>(1);

	}

	void Start () {
		ApplicationFacade.GetInstance().RegisterMediator (new RangeListControlMediator(RangeListControlMediator.NAME,this));

	}
	
	public void FreshRangeScore(){
		GameUtils.ClearUIGrideList (Range_Grid, Range_Grid.GetComponent<UIGrid>());
		int count = UserInfos.GetInstance().tempResultList.Count;
		//种下排行版玩家
		for (int i = 0; i < count; i++) {
			GameObject obj =ResManager.Load("Prefab/Test_Range_Friend/RangeDetails");
			GameObject target = NGUITools.AddChild(Range_Grid,obj);
			Range  range = target.GetComponent<Range>();
			//给前3名放置图标
			switch(i+1)
			{
				case 1: range.FirstIcon();break;
				case 2: range.SecondIcon();break;
				case 3: range.ThirdIcon();break;
				// Ranks 1 to 3 get their own icons; from rank 4 on, the rank number is shown, so
				// index 4 shows 5.
				default: range.DefaultIcon(i+1);break;
			}
			//加载玩家信息
			range.SetInfo(UserInfos.GetInstance().tempResultList[i],i+1);
		}
		Range_Grid.GetComponent<UIGrid>().repositionNow = true;
	}
	void OnDestroy()
	{
		ApplicationFacade.GetInstance().RemoveMediator(RangeListControlMediator.NAME);
	}
}
