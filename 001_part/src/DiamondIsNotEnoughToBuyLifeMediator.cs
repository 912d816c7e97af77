/*
 * Mediator for the dialog shown when diamonds fall short of buying a life. Yes opens the diamond
 * shop popup, and No ends the run. A BuyLifeAfterBuyDiamond notification sends a
 * BuyLifeRestartCommand, whose response, arriving as BuyLifeRestartView, goes to YesHandler. On
 * success YesHandler revives the player through TestPlayerRelife; otherwise the GameOver scene is
 * loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiamondIsNotEnoughToBuyLifeMediator : BaseMediator {

	public static string NAME = "DiamondIsNotEnoughToBuyLifeMediator";

	public DiamondIsNotEnoughToBuyLifeMediator (string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		// Handlers are bound in the constructor, so the view component must already expose Yes and
		// No here.
		UIEventListener.Get(GetDiamondIsNotEnoughToBuyLife().Yes.gameObject).onClick = YesClickHandler;
		UIEventListener.Get(GetDiamondIsNotEnoughToBuyLife().No.gameObject).onClick = NoClickHandler;
	}
	
	public DiamondIsNotEnoughToBuyLife GetDiamondIsNotEnoughToBuyLife()
	{
		return ViewComponent as DiamondIsNotEnoughToBuyLife;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		// The interest list is built from HandlerFun keys, so both handlers must be registered
		// before the list is created.
		AddToHandlerFunList<object>(GameNotification.BuyLifeAfterBuyDiamond, BuyLifeHandler);
		AddToHandlerFunList<object>(GameNotification.BuyLifeRestartView, YesHandler);

		return new List<string>(HandlerFun.Keys);
	}

	void YesClickHandler(GameObject gb)
	{
		TempValue.GetInstance ().isBuyDiamondInGameScene = true;
		
		GameObject gameObject = ResManager.Load("Prefab/Main/Corn_Diamond_Sale");
		// The loaded prefab is activated before cloning so that the added child starts active.
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		GLogger.LogWarning ("===============================================打开购买钻石界面");

		// The popup is parented to the dialog's parent rather than to the dialog itself.
		gameObject = NGUITools.AddChild(GetDiamondIsNotEnoughToBuyLife().transform.parent.gameObject, gameObject);

		CornDiamondPopWindow cornDiamondPopWindow = gameObject.GetComponent<CornDiamondPopWindow>();
		cornDiamondPopWindow.show(2);
	}

	void NoClickHandler(GameObject gb)
	{
		// The No path clears buyLifeCount, disables car control, destroys the buy window held by
		// GamePause and then loads the game over scene.
		UserInfos.GetInstance().buyLifeCount = 0;

		AudioMngr.GetInstance().PlayEffect ("UIEffect/ui_menu_button_01");
		TempValue.GetInstance ().PlayBossCrazyAnimAfterGameOver = true;
		TempValue.GetInstance().isGamePause = true;
		GameTimeManage.GetInstance().Resume();
		TempValue.GetInstance().willOver = true;
		GameObject _player = GameObject.FindGameObjectWithTag ("Player");
		if (_player) {
			_player.GetComponent<CarControlor>().enabled = false;
		}
		GameObject _root = GameObject.FindGameObjectWithTag("Root");
		GamePause _pauser = _root.GetComponent<GamePause>();
		GameObject.Destroy(_pauser.isBuyWindow);
		GameOver ();
	}

	void BuyLifeHandler(System.Object value)
	{
		BuyLifeRestartRequest restartRequest = new BuyLifeRestartRequest();
		SendNotification(BuyLifeRestartCommand.Name, restartRequest);
	}

	void TestPlayerRelife()
	{
		// Revival order: count the purchase, grant achievement 20, unpause, restore the game UI,
		// remove the shop popup and every DiamondIsNotEnough-tagged object, clear the end-of-game
		// flags, and only then spawn a new car flying for 3 seconds.
		UserInfos.GetInstance().buyLifeCount ++;
		//添加让人生死的成就
		AchievementConfig.GetInstance().SetDict(20,1);
		TempValue.GetInstance().isGamePause = false;
		GetDiamondIsNotEnoughToBuyLife().ShowGameUI ();
		SendNotification (GameNotification.DeletePayUI, GetDiamondIsNotEnoughToBuyLife ());

		/**
		 * 删除满足条件时弹出的对话框
		 * */
		GameObject _diamondSaleGobj = GameObject.Find ("Corn_Diamond_Sale(Clone)");
		// The popup exists only if Yes was clicked earlier, so it is checked before being
		// destroyed.
		if (_diamondSaleGobj != null && _diamondSaleGobj.activeSelf) {
			GameObject.Destroy(_diamondSaleGobj);
		}

		GameObject _root = GameObject.FindGameObjectWithTag("Root");
		GamePause _pauser = _root.GetComponent<GamePause>();
		GameTimeManage.GetInstance().Resume();
		_pauser.isPause = false;

		GameObject[] isNotEnoughs = GameObject.FindGameObjectsWithTag ("DiamondIsNotEnough");
		
		for (int i = 0; i < isNotEnoughs.Length; i++) {
			GLogger.LogError(">>>>000000000000000000diamondIsNotEnough i "+i);
			GameObject.Destroy(isNotEnoughs[i]);
		}

		TempValue.GetInstance ().isBuyLifeWindow = false;
		ResetGameWillOver();
		GetDiamondIsNotEnoughToBuyLife().gameController.SpawnNewCarAndFly(3.0f);
	}

	void YesHandler(System.Object value)
	{
		BuyLifeRestartResponse response = value as BuyLifeRestartResponse;
		// Status 206 shows a not-enough-diamonds tip before ending the run, 205 ends it silently,
		// and success stores the server's diamond count and revives. Any other status does
		// nothing.
		if (response.status == 206) {
			CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够!",2.0f);
			GameOver();
		} else if (response.status == 205) {
			GameOver();
		} else if (response.status == (int)ResponseStatus.RESULT_SUCCESS) {
			UserInfos.GetInstance().diamondNum = response.playerDiamond;
			TestPlayerRelife();
		}
	}
	
	void FlyDistanceAfterBuyLife(){
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		//飞行到原来被干掉的地方 测试先设置3s为固定时间
		player.GetComponent<CarControlor>().FlyModel(3.0f,true);
	}

	void DestroyBuyLifeWindow()
	{
		TempValue.GetInstance().isBuyLifeWindow = false;
		GetDiamondIsNotEnoughToBuyLife().ShowGameUI ();
		SendNotification (GameNotification.DeletePayUI, GetDiamondIsNotEnoughToBuyLife ());
		
		/**
		 * 删除满足条件时弹出的对话框
		 * */
		GameObject _diamondSaleGobj = GameObject.Find ("Corn_Diamond_Sale(Clone)");
		if (_diamondSaleGobj.activeSelf) {
			GameObject.Destroy(_diamondSaleGobj);
		}
		
		GameObject _root = GameObject.FindGameObjectWithTag("Root");
		GamePause _pauser = _root.GetComponent<GamePause>();
		_pauser.play();

		GetDiamondIsNotEnoughToBuyLife().DestroySelf();
	}

	void ResetGameWillOver ()
	{
		TempValue.GetInstance().willOver = false;
		TempValue.GetInstance().gameOver = false;
	}

	/// <summary>
	/// isBuyLife and the willOver and gameOver flags are cleared before switching to the GameOver
	/// scene with menu music.
	/// </summary>
	void GameOver()
	{
		CarConfig.GetInstance ().isBuyLife = false;
		ResetGameWillOver ();
		GoGameOverScene ();

	}
	
	public void GoGameOverScene()
	{
		AudioMngr.GetInstance ().PlayMusic ("menu");
		ChangeScene.GetInstance().Next("GameOver");
	}
}
