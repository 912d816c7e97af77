/*
 * Runs the skill upgrade screen for four skills: driver, car, wheel and attract. The four upgrade
 * buttons share one click handler, which sends SkillUpgradeCommand with the matching skill id from
 * UserInfos. The four tab buttons call the view's show with 1 to 4. A SkillUpgradeView
 * notification brings back a SkillUpgradeResponse; on success, the matching method stores the new
 * id and level in UserInfos, looks up the current and next level in NewSkillParseXml, updates the
 * view text and writes the effect into CarConfig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using LitJson;

public class SkillUpgradeMediator : BaseMediator {
	public static string NAME = "SkillUpgradeMediator";
	public SkillUpgradeMediator(string mediatorName,object viewComponent)
			:base(mediatorName,viewComponent)
	{
		UIEventListener.Get(GetSkillUpgradeView().DriverUpgrade.gameObject).onClick = upgradeClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().CarUpgrade.gameObject).onClick = upgradeClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().WheelUpgrade.gameObject).onClick = upgradeClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().AttractUpgrade.gameObject).onClick = upgradeClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().skill.gameObject).onClick = driverClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().car.gameObject).onClick = carClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().wheel.gameObject).onClick = wheelClickHandler;
		UIEventListener.Get(GetSkillUpgradeView().attract.gameObject).onClick = attractClickHandler;
	}
	public SkillUpgradeView  GetSkillUpgradeView()
	{
		return ViewComponent as SkillUpgradeView;
	}

	public override IList<string> ListNotificationInterests()
	{
		
		// The only interest is EquipmentsNotification.SkillUpgradeView, mapped to SkillHandler;
		// the returned list is the keys of HandlerFun.
		AddToHandlerFunList(EquipmentsNotification.SkillUpgradeView,SkillHandler);
		return new List<string>(HandlerFun.Keys);
	}
	private void upgradeClickHandler(GameObject ob)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		// Buttons are told apart by GameObject name, so the four upgrade buttons need distinct
		// names. If two names match, the first branch wins, and a name that matches none sends
		// nothing.
		if (ob.name == GetSkillUpgradeView().DriverUpgrade.name) {							
			SendNotification(SkillUpgradeCommand.Name,UserInfos.GetInstance().driverSkillId);
		} else if (ob.name == GetSkillUpgradeView().CarUpgrade.name) {
			SendNotification(SkillUpgradeCommand.Name,UserInfos.GetInstance().carSkillId);
		} else if (ob.name == GetSkillUpgradeView().WheelUpgrade.name) {
			SendNotification(SkillUpgradeCommand.Name,UserInfos.GetInstance().wheelSkillId);
		} else if (ob.name == GetSkillUpgradeView().AttractUpgrade.name) {
			SendNotification(SkillUpgradeCommand.Name,UserInfos.GetInstance().attractSkillId);
		}
	}
	
	private void SkillHandler(object value)
	{		
		SkillUpgradeResponse result = (SkillUpgradeResponse)value;		
		// 500 and 501 only show a tip; every other status is treated as success.
		switch (result.status) {
		case 500:
			CommonMesgTips.GetInstance().ShowTipsMsg("技能已经是最高等级!", 2);
			break;
		case 501:
			CommonMesgTips.GetInstance().ShowTipsMsg("玉米数不够!", 2);
			break;	
		default:
			UpdatePlayerSkillProperty(result);
			break;						
		}
	}
	
	private void UpdatePlayerSkillProperty(SkillUpgradeResponse result)
	{
		// Skill id 1 is compared as a number and ids 2 to 4 through their text, which picks out
		// the same ids; any other id changes nothing.
		if (result.skillId == 1) {
			IncreaseFlyTimeAccordingToDriverLevel(result);
		}else if(result.skillId.ToString() == "2"){
			ReduceCarPauseTimeWhenHitMidMonster(result);
		}else if(result.skillId.ToString() == "3"){
			ReduceCarPauseTimeWhenHitSmallMonster(result);
		}else if(result.skillId.ToString() == "4"){
			IncreaseCarAttractCorn(result);
		}			
	}
	
	private void IncreaseFlyTimeAccordingToDriverLevel(SkillUpgradeResponse result)
	{	
		// UserInfos is updated from the response before the lookups, so GetSkill reads the new
		// level.
		UserInfos.GetInstance ().driverSkillId = result.skillId;
		UserInfos.GetInstance ().driverLevelSever = result.level;
		// The next level feeds only the preview text and cost; the applied effect uses the current
		// level.
		byte nextLevel = (byte)(result.level + 1);
		Skill skill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().driverSkillId,UserInfos.GetInstance().driverLevelSever);
		UserInfos.GetInstance ().driverSkillDescribe = skill.description;
		Skill nextSkill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().driverSkillId,nextLevel);
		// Level 10 hides the preview, so nextSkill is looked up but not used in that case.
		if (result.level == 10) {
			GetSkillUpgradeView().HideDriverLevelDescribe();
		}else{
			GetSkillUpgradeView().ShowDriverLevelDescribe();
			// Replace turns the template into a range: value 3 and next value 5 give "3s-5s"
			// inside the bold tags.
			GetSkillUpgradeView().DriverLevelDescribe.text = ("[b]" + ("[b]升级成长：currents-targets[-]").Replace("current",skill.value.ToString()).Replace("target",nextSkill.value.ToString()) + "[-]");
			GetSkillUpgradeView().DriverCornNum.text = nextSkill.cost.ToString();
		}
		CarConfig.GetInstance ().playerSkill_flyTime = skill.value;
	}
		
	private void ReduceCarPauseTimeWhenHitMidMonster(SkillUpgradeResponse result)
	{
		UserInfos.GetInstance ().carSkillId = result.skillId;
		UserInfos.GetInstance ().carLevelSever = result.level;
		byte nextLevel = (byte)(result.level + 1);
		Skill skill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().carSkillId,UserInfos.GetInstance().carLevelSever);
		UserInfos.GetInstance ().carSkillDescribe = skill.description;
		Skill nextSkill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().carSkillId,nextLevel);
		if (result.level == 10) {
			GetSkillUpgradeView().HideCarLevelDescribe();
		}else{
			GetSkillUpgradeView().ShowCarLevelDescribe();
			GetSkillUpgradeView().CarLevelDescribe.text = ("[b]" + ("[b]升级成长：currents-targets[-]").Replace("current",skill.value.ToString()).Replace("target",nextSkill.value.ToString()) + "[-]");
			GetSkillUpgradeView().CarCornNum.text = nextSkill.cost.ToString();
		}		
		// The car effect is stored negated, so a value of 3 becomes -3.
		CarConfig.GetInstance ().reduceCarSkill_pauseTime = -skill.value;
	}
		
	private void ReduceCarPauseTimeWhenHitSmallMonster(SkillUpgradeResponse result)
	{
		UserInfos.GetInstance ().wheelSkillId = result.skillId;
		UserInfos.GetInstance ().wheelLevelSever = result.level;
		byte nextLevel = (byte)(result.level + 1);
		Skill skill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().wheelSkillId,UserInfos.GetInstance().wheelLevelSever);
		UserInfos.GetInstance ().wheelSkillDescribe = skill.description;
		Skill nextSkill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().wheelSkillId,nextLevel);
		if (result.level == 10) {
			GetSkillUpgradeView().HideWheelLevelDescribe();
		}else{
			GetSkillUpgradeView().ShowWheelLevelDescribe();
			// This template has % signs, so values 10 and 15 give "10%-15%".
			GetSkillUpgradeView().WheelLevelDescribe.text = ("[b]" + ("[b]升级成长：current%-target%[-]").Replace("current",skill.value.ToString()).Replace("target" ,nextSkill.value.ToString()) + "[-]");
			GetSkillUpgradeView().WheelCornNum.text = nextSkill.cost.ToString();
		}		
		// The wheel value is scaled by 0.01, so 20 becomes 0.2.
		CarConfig.GetInstance ().reduceWheelSkill_pauseTime = (float)skill.value * 0.01f;
	}
		
	private void IncreaseCarAttractCorn(SkillUpgradeResponse result)
	{
		UserInfos.GetInstance ().attractSkillId = result.skillId;
		UserInfos.GetInstance ().attractLevelSever = result.level;
		byte nextLevel = (byte)(result.level + 1);
		Skill skill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().attractSkillId,UserInfos.GetInstance().attractLevelSever);
		UserInfos.GetInstance ().attractSkillDescribe = skill.description;
		Skill nextSkill = NewSkillParseXml.GetSkill(UserInfos.GetInstance ().attractSkillId,nextLevel);
		// The attract skill stops showing the preview at level 5 rather than 10.
		if (result.level == 5) {
			GetSkillUpgradeView().HideAttractLevelDescribe();
		}else{
			GetSkillUpgradeView().ShowAttractLevelDescribe();
			GetSkillUpgradeView().AttractLevelDescribe.text = ("[b]" + ("[b]升级成长：current%-target%[-]").Replace("current",skill.value.ToString()).Replace("target",nextSkill.value.ToString()) + "[-]");
			GetSkillUpgradeView().AttractCornNum.text = nextSkill.cost.ToString();
		}
		// Unlike the other three, this stores the skill's level, not its value, in CarConfig.
		CarConfig.GetInstance ().attractCornLevel = skill.level;
	}
	private void driverClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		// Each tab only plays the click sound and passes its index to the view; no request is
		// sent.
		GetSkillUpgradeView().show(1);
	}
	private void carClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		GetSkillUpgradeView().show(2);
	}
	
	private void wheelClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		GetSkillUpgradeView().show(3);
	}

	private void attractClickHandler(GameObject ob)
	{
		PlayBtnMusicEffect();
		GetSkillUpgradeView().show(4);
	}
	
	private void PlayBtnMusicEffect(){
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
	}
}
