/*
 * Drives the result screen after a run. As soon as it is created it marks a new high score, wires
 * the back button, hides that button, fires any pending friend challenge or challenge acceptance,
 * and sends the run's totals to the server. Server replies then arrive through the handlers
 * registered in ListNotificationInterests. The finish reply reveals the back button or starts a
 * reconnect, and the reconnect reply reruns the whole send sequence. The PK replies set flags on
 * the view that decide what the back button does. The fields score through senderName carry an
 * accepted challenge's result from PushAcceptPkBack to ShowAcceptPKPanel.
 */
using System.Collections.Generic;
using UnityEngine;

// 游戏结束后处理Mediator
public class FinishGameMediator : BaseMediator {
	// Mediator的名字
	public static new string NAME = "FinishGameMediator";
	private FinishGameView finishGameView;
	private bool isPkOrAcceptPkAfterBackToMain = false;//点击Pk或者挑战好友后点击返回按钮（不同业务逻辑）

	/// <summary>
	/// Filled by PushAcceptPkBack from the server push and read only by ShowAcceptPKPanel, so they
	/// hold 0 or null until that push arrives.
	/// </summary>
	private int score = 0;
	private int senderScore = 0;
	private int senderDriverId = 0;
	private string senderName = null;

	/// <summary>
	/// The constructor sends everything at once, so the view must already be initialised.
	/// FinishGameView registers this mediator from Start, after its Awake and setLabelValue have
	/// filled the widgets and temp values read here.
	/// </summary>
	public FinishGameMediator(string mediatorName, object viewComponent)
		 : base(mediatorName, viewComponent) {
		SendMessageToServer();
	}
	//发送对应的消息
	private void SendMessageToServer() {
		CheckIsHighestScore();		//判断是否为历史最高分数
		RegisterBtnClickEvent();	//注册按钮点击事件
		// The back button stays hidden until the server answers the result in Back, so the player
		// cannot leave before the server has taken or refused the run.
		GetFinishGameView().HideBackBtn ();
		// CheckIsAcceptFriendPk runs after CheckIsPK and also shows or hides the same guide tip,
		// so its branch decides the tip's final state. With isPK set but acceptFriendPk clear, the
		// tip ends up shown again.
		CheckIsPK ();
		CheckIsAcceptFriendPk ();
		sentInfoToSever ();
	}

	//注册按钮点击事件
	private void RegisterBtnClickEvent() {
		// Assigning onClick replaces any earlier handler, so the repeated call after a reconnect
		// still leaves a single handler on the button.
		UIEventListener.Get(GetFinishGameView().backBtn.gameObject).onClick = infoClickHandler;
	}
	//处理Pk操作
	private void CheckIsPK() {
		if (PKContent.GetInstance().isPK) {
			GetFinishGameView ().HideGuideTip ();
			StartPkRequest request = new StartPkRequest ();
			request.friendId = PKContent.GetInstance ().friendId;
			SendNotification (PKCommand.Name, request);

		}

		else {
			GetFinishGameView ().ShowGuideTip ();
		}
	}
	//处理接受pk的请求(判断胜负)
	private void CheckIsAcceptFriendPk() {
		if (PKContent.GetInstance ().acceptFriendPk) {
			GetFinishGameView ().HideGuideTip ();
			AcceptPkRequest request = new AcceptPkRequest ();
			request.mailId = PKContent.GetInstance ().acceptPkMailId;
			SendNotification (AcceptPkCommand.Name, request);
		} 
		else {
			GetFinishGameView ().ShowGuideTip ();
		}
	}
	//获得整个视图
	public FinishGameView GetFinishGameView() {
		return ViewComponent as FinishGameView;
	}
	//查询监听的方法
	public override IList<string> ListNotificationInterests() {
		AddToHandlerFunList(LoginNotification.UserReconnect, ReconnectHandler);
		AddToHandlerFunList(FinishGameNotification.DeleteUsedProp, BackToMain);
		AddToHandlerFunList(FinishGameNotification.FinishGames, Back);

		//同意Pk 
		AddToHandlerFunList (GetMainViewNotification.ACCEPT_PK, AcceptPkBack);
		//Pk时被推送的请求和结果
		AddToHandlerFunList (GetMainViewNotification.PUSH_ACCEPT_PK, PushAcceptPkBack);
	   //发起Pk
		AddToHandlerFunList (GetMainViewNotification.PK, PKHandler);

		return new List<string>(HandlerFun.Keys);
	}

	//回到主场景
	private void infoClickHandler(GameObject gb) {
		if (gb.name == GetFinishGameView().backBtn.name) {
			AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
			//当从Pk时点击返回按钮
			if (PKContent.GetInstance ().isPK || PKContent.GetInstance ().acceptFriendPk) {
				// Both flags are only set once a server reply arrives (PKHandler or
				// PushAcceptPkBack). Until then, pressing back during a PK does nothing; a refused
				// challenge clears isPK in PKHandler, so back then takes the non-PK path.
				if (GetFinishGameView ().isPk) {

					// Each branch clears both the view flag and the shared PKContent flag before
					// showing its panel. A second press therefore no longer sees a PK and loads
					// the Main scene instead.
					isPkOrAcceptPkAfterBackToMain = true;
					GetFinishGameView ().isPk = false;
					PKContent.GetInstance ().isPK = false;
					AddPKPanel ();
				}

				if (GetFinishGameView().isAcceptPk) {
					isPkOrAcceptPkAfterBackToMain = true;	
					GetFinishGameView ().isAcceptPk = false;
					PKContent.GetInstance ().acceptFriendPk = false;
					ShowAcceptPKPanel ();
				}

			}
			else {
				ChangeScene.GetInstance ().Next("Main");//非Pk返回首页
			}

		}
	}

	//将游戏数据发送给服务器处理
	private void sentInfoToSever() {
		// Uses the totals the view computed in setLabelValue rather than the animated label text,
		// so the request holds final values even while the count-up is still running.
		FinishGameReq req = new FinishGameReq ();
		req.corns = GetFinishGameView ().tempCorn;
		req.score = GetFinishGameView ().tempScore;
		req.distance = UserInfos.GetInstance ().finialDistance;
		req.stopBoss = CarConfig.GetInstance ().stopBossTimes;
		req.flyTimes = CarConfig.GetInstance ().flyTimes;
		req.jumpTimes = CarConfig.GetInstance ().jumpTimes;

		// Each prop entry records, under that prop's id, the byte state GameBuff holds for it
		// during the run.
		req.propDictionary = new Dictionary<int, byte> ();
		req.propDictionary.Add ((int)PropsConstant.PROP_ID_START_FLY, GameBuff.GetInstance ().startGameFlyCarState);
		req.propDictionary.Add ((int)PropsConstant.PROP_ID_DEATH_FLY, GameBuff.GetInstance ().deathFlyCarState);
		req.propDictionary.Add ((int)PropsConstant.PROP_ID_SUPER_PROTECT, GameBuff.GetInstance ().superProtectState);
		req.propDictionary.Add ((int)PropsConstant.PROP_ID_SUPER_FLY, GameBuff.GetInstance ().superFlyCarState);
		req.propDictionary.Add ((int)PropsConstant.PROP_ID_FINIAL_FLY, GameBuff.GetInstance ().finialFlyCarState);

		req.propDictionary.Add ((int)PropsConstant.PROP_ID_ANOTHER_PLAYER, GameBuff.GetInstance().anotherPlayerState);

		// TaskConfig already holds the distance entries written by FinishGameView.setLabelValue,
		// which ran before this mediator was created.
		req.taskDict = new Dictionary<int, int> ();
		req.taskDict = TaskConfig.GetInstance().GetTaskDict();

		GLogger.LogError ("======================================req.taskDict " + req.taskDict.Count + req.taskDict.ContainsKey((int)TaskConfig.TaskId.STOP_BOSS_FORWARD_TIMES));
		req.achievementDict = new Dictionary<int, int> ();
		req.achievementDict = AchievementConfig.GetInstance().GetDict();

		GLogger.LogError ("================================================游戏分数:Corns:" + req.corns + "Score:" + req.score + "Distance:" + req.distance);
		SendNotification (FinishGameCommand.Name, req);
	}
	//处理道具返回
	private void BackToMain(object ob) {
		// Only a success status changes anything. Each returned prop's count is written to the
		// player's buffs as an equipped grade 1 prop, the shop count refresh is sent, and per-run
		// state in the boss, skill, car, buff, temp and user singletons is reset. On any other
		// status all of this state is left as it was.
		PropChangeResponse response = ob as PropChangeResponse;
		if (response.status == (int)ResponseStatus.RESULT_SUCCESS) {
			for (int i = 0; i < response.resultList.Count; i++) {
				PlayerPropVO vo = new PlayerPropVO ();
				vo.propId = response.resultList [i].propId;
				vo.count = response.resultList [i].count;
				vo.isEquiped = (byte)1;
				vo.grade = (byte)1;
				UserInfos.GetInstance().FinishGameRefreshBuffNum(vo);
			}
			SendNotification (GetMainViewNotification.RefreshShopListBuffCount, GetFinishGameView ());
			GameBoss.GetInstant ().Clean ();
			SkillConfig.GetInstance ().Clean ();
			CarConfig.GetInstance ().awardLevel = false;
			CleanGameData ();
			UserInfos.GetInstance ().buyedDriverEquipment.Clear ();
			UserInfos.GetInstance ().buyedCarEquipment.Clear ();
			NewLandParseXML.index = 0;
		}
	}
	//从服务器返回结果处理
	private void Back(object ob) {
		// Equipment is reset to defaults whatever the status. Success reveals the back button and
		// clears the buff use counts. PLAYER_HAS_CONNECT stops the heartbeat, points the socket
		// back at the configured host and asks for a reconnect, with the button still hidden. Any
		// other status reveals the button without clearing the buff use counts.
		UserInfos.GetInstance ().SetDeafultEquipment ();
		FinishGameResponse response = ob as FinishGameResponse;
		if (response.status == (int)ResponseStatus.RESULT_SUCCESS) {
			GetFinishGameView().ShowBackBtn();
			GameBuff.GetInstance().CleanGameBuffUseTimes();
		} else if (response.status == (int)ResponseStatus.PLAYER_HAS_CONNECT) {
			UserInfos.GetInstance().isStopSendHeart = true;
			GLogger.LogError("==================================================================在结算界面发送一次重连信息！！！！！！！！！！");
			CommonMesgTips.GetInstance().ShowTipsMsg("正在尝试连接...", 2f);
			NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
			UserReconnectRequest req = new UserReconnectRequest();
			SendNotification(ReconnectCommand.Name, req);
		} else {
			GetFinishGameView().ShowBackBtn();
		}
	}
	//重连
	private void ReconnectHandler(object ob) {
		// Turns the heartbeat back on and stores the new reconnect id, then runs
		// SendMessageToServer again. That resends the finish request and any PK request still
		// flagged in PKContent.
		UserReconnectResponse response = ob as UserReconnectResponse;
		UserInfos.GetInstance().isStopSendHeart = false;
		UserInfos.GetInstance().isReConnect = false;
		UserInfos.GetInstance().reconnectId = response.reconnectId;
		CommonMesgTips.GetInstance().ShowTipsMsg("已经连接到服务器!", 2f);
		SendMessageToServer();
	}
	//判断得分是否为历史最高分数
	private void CheckIsHighestScore() {
		// With no stored high score, any result counts as a record. Otherwise the icon appears
		// only for a strictly higher score: with highScore 5000, a final score of 5001 shows it
		// and 5000 hides it.
		if (UserInfos.GetInstance().highScore == 0) {
			GetFinishGameView().IsShowHighestHistoryIcon(true);
		} else {
			if (GetFinishGameView().GetFinialScore() > UserInfos.GetInstance().highScore) {
				GetFinishGameView().IsShowHighestHistoryIcon(true);
			} else {
				GetFinishGameView().IsShowHighestHistoryIcon(false);
			}
		}
	}


	//游戏数据清空处理
	private void CleanGameData() {
		CarConfig.GetInstance().carFlyDeadPositionX = 0;
		GameBuff.GetInstance().CleanBuffStatus();
		CarConfig.GetInstance().CleanUsedPropTimes();
		CarConfig.GetInstance().CleanThroughMidScene();
		BossConfig.GetInstant().CleanBossSpeed();
		TempValue.GetInstance().SetDefaultValue();
		UserInfos.GetInstance().CleadOnceUserInfo();
		GLogger.LogError("======================================CleanGameData");
	}

	//添加PK结算的界面
	private void AddPKPanel() {
		// The panel is added as a child of the result view's object. It shows whatever the score
		// label currently reads against the challenged friend from PKContent, with the waiting
		// indicator on.
		GameObject pk = NGUITools.AddChild (GetFinishGameView().gameObject.transform.gameObject, ResManager.Load ("Prefab/PK/PK"));
		PK pkScoreText = pk.GetComponent<PK> ();
		bool isActive = true;
		pkScoreText.SetLabelValue (UserInfos.GetInstance().playerName, PKContent.GetInstance().Player2Name, PKContent.GetInstance().Player2Id, GetFinishGameView().currentScore.text,isActive);
	}
	//收到推送的对战请求后，结算时的操作
	private void PushAcceptPkBack(object ob) {
		// Stores both scores and the sender's details for ShowAcceptPKPanel, then sets isAcceptPk
		// so the next back press shows that panel.
		AcceptPkPushResponse response = ob as AcceptPkPushResponse;
		GLogger.LogWarning ("********** "+response.score + "************ "+ response.senderDriverId + "************ "+ response.senderName + "***************" + response.senderScore);
		score = response.score;
		senderScore = response.senderScore;
		senderDriverId = response.senderDriverId;
		senderName = response.senderName;
		GetFinishGameView ().isAcceptPk = true;

		int size = UserInfos.GetInstance().mailList.Count;
		// Walking backwards keeps the indices valid as matching mails are removed, so every mail
		// with the accepted id is dropped; the id is then reset to 0.
		for (int i = size - 1; i >= 0; i--) {
			if (UserInfos.GetInstance().mailList[i].mailId == PKContent.GetInstance().acceptPkMailId) {
				UserInfos.GetInstance().mailList.Remove(UserInfos.GetInstance().mailList[i]);
			}
		}
		PKContent.GetInstance().acceptPkMailId = 0;
	}
	//点击发送挑战信息,暂时不用这个方法
	private void AcceptPkBack(object ob) {

	}
	//接收后显示的界面
	private void ShowAcceptPKPanel() {
		GameObject accpetPK = NGUITools.AddChild (GetFinishGameView().gameObject.transform.gameObject, ResManager.Load ("Prefab/PK/PK"));
		PK pkScoreText = accpetPK.GetComponent<PK> ();
		pkScoreText.SetAcceptPKValue (UserInfos.GetInstance().playerName, senderName, score.ToString (), senderScore.ToString (), senderDriverId);
		// Equal scores fall through to the last branch and show its message rather than a win or a
		// loss.
		if (score > senderScore) {
			CommonMesgTips.GetInstance().ShowTipsMsg( "恭喜你战胜了好友" + senderName, 2f);
		} else if(score < senderScore) {
			CommonMesgTips.GetInstance().ShowTipsMsg("Sorry,在修炼修炼吧!", 2f);
		} else {
			CommonMesgTips.GetInstance().ShowTipsMsg("出错啦!", 2f);
		}
	}
	//PK按钮处理
	private void PKHandler(object ob) {
		// Any status not listed below counts as a sent challenge. The view's isPk flag is set so
		// that back shows the PK panel, the friend is marked as challenged, and the friend list is
		// refreshed.
		StartPkResponse response = (StartPkResponse)ob;
		switch (response.status) {
		// For these failure statuses, isPk stays false and the challenge is dropped, so back returns to the main scene.
		case (int)ResponseStatus.PK_FRIENDS_NOT_MEET_CONDITION:
		case (int)ResponseStatus.PK_NO_MONEY:
		case (int)ResponseStatus.PK_FRIENDS_NOT_EXIST:
			PKContent.GetInstance ().isPK = false;
			break;
		default:
			GetFinishGameView ().isPk = true;
			RefreshFriendHasPk (response.id);
			SendNotification (GetMainViewNotification.RefreshFriendList, GetFinishGameView ());
			break;
		}
	}

	//判断是否为第一次发出Pk请求，还是对一个人已经发起过pk,再次发送请求
	private void RefreshFriendHasPk(long id) {
		// Sets hasPK on every friend entry with this id, not just the first, because the loop has
		// no break.
		int size = UserInfos.GetInstance().friendsList.Count;
		for (int i = 0; i < size; i++) {
			if (UserInfos.GetInstance().friendsList [i].friendId == id) {
				UserInfos.GetInstance().friendsList [i].hasPK = (byte)1;
			}
		}
	}
}
