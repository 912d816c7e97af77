/*
 * Takes the shop grid from slot 0 of GetCommponent.defaultGameObject in Awake, registers a
 * LoadShopListMediator in Start, and removes it by name in OnDestroy.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class LoadShopList : MonoBehaviour {
	
	public GameObject Grid;
	void Awake()
	{
		Init();
	}
	
	void Init(){
		GetCommponent getCommponent = this.gameObject.GetComponent<GetCommponent>();
		Grid = getCommponent.defaultGameObject[0];
	}
	// Use this for initialization
	void Start () 
	{
		ApplicationFacade.GetInstance().RegisterMediator(new LoadShopListMediator(LoadShopListMediator.NAME,this));
	}
	
	void OnDestroy(){
		ApplicationFacade.GetInstance().RemoveMediator(LoadShopListMediator.NAME);
	}
}
