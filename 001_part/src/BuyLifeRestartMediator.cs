/*
 * Runs the buy-life dialog shown when a run ends. The Yes button checks locally that at least 30
 * diamonds remain, then sends a BuyLifeRestartRequest through BuyLifeRestartCommand. The answer
 * comes back as the GameNotification.BuyLifeRestartView notification and is handled by YesHandler.
 * On success the run goes on: the purchase count and diamond balance are updated, a new car is
 * spawned flying, the dialog objects are destroyed and the game-over flags in TempValue are
 * cleared. The No button, and statuses 205 and 206, clear those flags and load the GameOver scene
 * instead.
 */
using System.Collections.Generic;

using PureMVC.Patterns;

using UnityEngine;


public class BuyLifeRestartMediator : BaseMediator 
{
	public static  string NAME = "BuyLifeRestartMediator";
	public BuyLifeRestartMediator (string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
	{
		// The handlers are wired in the constructor, so the view's Yes and No references must
		// already be set when the mediator is built.
		UIEventListener.Get(GetBuyLifeView().Yes.gameObject).onClick = YesClickHandler;
		UIEventListener.Get(GetBuyLifeView().No.gameObject).onClick = NoClickHandler;
	}

	public BuyLifeRestartView GetBuyLifeView()
	{
		return this.ViewComponent as BuyLifeRestartView;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		AddToHandlerFunList(GameNotification.BuyLifeRestartView, YesHandler);
		return new List<string>(HandlerFun.Keys);
	}

	private void YesClickHandler(GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// A local pre-check only. For example, 29 diamonds gives -1, so the tip shows and no
		// request is sent. Status 206 in YesHandler covers the same shortage when it is found by
		// the server.
		if(UserInfos.GetInstance().diamondNum - 30 >= 0)
		{
			BuyLifeRestartRequest request = new BuyLifeRestartRequest();
			SendNotification(BuyLifeRestartCommand.Name,request);
		}
		else
		{
			CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够!",2);
		}
	}
	private void NoClickHandler(GameObject gb)
	{
		// Declining resets the purchase count to 0, while a successful purchase in YesHandler
		// increments it.
		UserInfos.GetInstance().buyLifeCount = 0;
		
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		GameTimeManage.GetInstance().Resume();
		TempValue.GetInstance().isGamePause = false;
		TempValue.GetInstance().willOver = true;
		TempValue.GetInstance().isBuyLifeWindow = false;
		GameObject rootOb = GameObject.FindGameObjectWithTag("Root");
		GamePause temp = rootOb.GetComponent<GamePause>();
		GameObject.Destroy(temp.isBuyWindow);
		TempValue.GetInstance().willOver = false;
		TempValue.GetInstance().gameOver = false;
		ChangeScene.GetInstance().Next("GameOver");
	}
	
	private void YesHandler(object value)
	{
		BuyLifeRestartResponse ans = value as BuyLifeRestartResponse;
		if(ans.status == 206)//钻石不够
		{
			CommonMesgTips.GetInstance().ShowTipsMsg("钻石数量不够!",2);
			GameOver();
		}
		else if(ans.status == 205)//申请MQ
		{
			GameOver();
		}
		else if(ans.status == (int)ResponseStatus.RESULT_SUCCESS)//购买生命
		{
			UserInfos.GetInstance().buyLifeCount++;
			
			AchievementConfig.GetInstance().SetDict(20,1);
			TempValue.GetInstance().isGamePause = false;
			GetBuyLifeView().ShowGameUI();//还原游戏中操作面板
			
			UserInfos.GetInstance().diamondNum = ans.playerDiamond;
			CarConfig.GetInstance().isBuyLife = true;
			FlyDistanceAfterBuyLife();
			DestroyBuyLifeWindow();
			ResetGameWillOver();
		}
	}

	private void FlyDistanceAfterBuyLife()
	{
		CarConfig.GetInstance().isReLifeCarFly = true;
		GetBuyLifeView().gameController.SpawnNewCarAndFly(3);
	}
	
	private void DestroyBuyLifeWindow()
	{
		TempValue.GetInstance().isBuyLifeWindow = false;
		GameObject rootOb = GameObject.FindGameObjectWithTag("Root");
		GamePause temp = rootOb.GetComponent<GamePause>();
		temp.BuyLifeEffect();
		temp.isPause = false;
		// Every object tagged BuyLifeRestart is destroyed, so more than one open dialog is cleared
		// in a single pass.
		GameObject[] sp = GameObject.FindGameObjectsWithTag("BuyLifeRestart");
		for(int i=0;i<sp.Length;i++)
		{
			GameObject.Destroy(sp[i]);
			GLogger.LogError(">>>>000000000000000000 i " + i);
		}
	}
	
	private void ResetGameWillOver()
	{
		TempValue.GetInstance().willOver = false;
		TempValue.GetInstance().gameOver = false;
	}
	
	private void GameOver()
	{
		CarConfig.GetInstance().isBuyLife = false;
		ResetGameWillOver();
		GoGameOverScene();
	}

	public void GoGameOverScene()
	{
		AudioMngr.GetInstance().PlayMusic("menu");
		ChangeScene.GetInstance().Next("GameOver");
	}
}
