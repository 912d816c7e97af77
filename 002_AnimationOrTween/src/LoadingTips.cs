/*
 * Shows a random tip in a label and replaces it every 3 seconds; scene index 4 draws tips from
 * LoadingTipsParseXml.tipsContent, and other scenes use the built-in list.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingTips : MonoBehaviour {

	public UILabel content ;

	private float timeCount ;
	private List<string> contentConfig;
	private List<string> contentConfig2 = new List<string>(){
		"小贴士: “快乐僵尸”的独门绝技是让自己直接进入飞车状态。",
		"小贴士: “外星来客”的拥有空间跳跃的技能，可以直接进入奖励关卡！",
		"小贴士: 游戏中的“老鼠”是不是非常讨厌？不妨换一辆“玛丽赛车”试一试。",
		"小贴士: “蝙蝠战车”可是拥有一次免费复活的机会，一定要好好利用。",
		"小贴士: 想提高自己在游戏中各种道具的持续时间吗？那就尽快升级角色吧。",
		"小贴士: 记得经常升级车体等级，这样可以使你比别人拥有更多的得分和玉米粒。",
		"小贴士: 宠物的能力非常强大，尽可能地让自己携带更高品质的宠物吧。",
		"小贴士: 想提升宠物等级吗？只需再获得一个一模一样的宠物，就会自动升级的。",
		"小贴士: 宠物每升1级，所有属性都会增加的。",
		"小贴士: 记得要完成每天的任务，想获得钻石，就靠它了。",
		"小贴士: 抽奖可是一个非常好的以小博大的机会，但不要沉迷啊。",
		"小贴士: 首充礼包应该是游戏中性价比最高的礼物了，不可不拥有。",
		"小贴士: 记得每天都要登录游戏呦，因为会有很多礼物可以领取的。",
		"小贴士: 千万不要撞到游戏中的“小野猪”，因为代价是非常沉重的……",
		"小贴士: 眼疾手快不乱跳，是坚持下去的不二定律。",
		"小贴士: 不要为了贪图眼前的一点利益，因为前方很可能是一个陷阱。",
		"小贴士: 开始游戏之前购买一些道具是一个很好的习惯！"
	};

	// Use this for initialization
	void Start () {

		timeCount = 3;
		if (Application.loadedLevel == 4) {
			this.contentConfig = LoadingTipsParseXml.tipsContent;
		}else{
			this.contentConfig = this.contentConfig2;
		}
		RandomTips ();
	}
	
	// Update is called once per frame
	void Update () {

		timeCount -= Time.deltaTime;

		if(timeCount <= 0){

			RandomTips();
			// Resetting to 3 rather than adding 3 drops any overshoot, so each interval runs
			// slightly over 3 seconds.
			timeCount = 3;
		}

	}

	private void RandomTips(){

		// The integer Random.Range excludes its maximum, so the index is always within the list;
		// an empty list would make indexing fail, and the same tip can appear twice in a row.
		content.text = this.contentConfig[Random.Range(0,this.contentConfig.Count)];    //从列表里面随机取一条提示
	}
}
