/*
 * Holds the friend list grid and the empty-list tip, and keeps its mediator registered for the
 * object's lifetime.
 */
using UnityEngine;

public class FriendsListControl : MonoBehaviour
{
	public GameObject Friend_Grid;
	public UILabel NoFriendsTips;
	[HideInInspector]
	public int canNotPk = 1;
	
	public void Awake()
	{
		Init();
	}
	
	private void Init()
	{
		GetCommponent getCommponent = GetComponent<GetCommponent>();
		Friend_Grid = getCommponent.defaultGameObject[0];
		NoFriendsTips = getCommponent.GetDefaultGB<UILabel>(1);
	}
	
	void Start()
	{
		// Registered in Start, after Awake has set the fields, because the mediator's constructor
		// builds the list from them at once.
		ApplicationFacade.GetInstance().RegisterMediator(new FriendsListControlMediator(FriendsListControlMediator.NAME, this));
		NoFriendsTips.text = "还没有小伙伴哦～";
	}
	
	void OnDestroy()
	{
		ApplicationFacade.GetInstance().RemoveMediator(FriendsListControlMediator.NAME);
	}
}
