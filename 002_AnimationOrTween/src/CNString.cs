/// <summary>
/// Collects the user-facing Chinese text for dialogs, tips and notices as string constants, grouped
/// loosely by topic: connection, account, friends and PK, purchases, rewards, skills and buff
/// descriptions. Many entries are complete sentences. Several are fragments that begin or end
/// mid-sentence and read correctly only when joined with a number, a name or another constant. A
/// few carry line breaks or NGUI bracket markup. The class holds no state.
/// </summary>
public class CNString{

    public const string DIS_CONNECT = "和服务器断开连接!";
    public const string NOT_CONNECT = "服务器关闭，请重新连接!";
    public const string SERVER_ERROR = "服务器异常!";
    public const string TIME_OUT_REQUEST = "请求超时！";
    public const string RECONNECT = "正在尝试连接...";
    public const string REFUSE = "取消";
    public const string ACCOUNT_HAS_LOGIN = "该账号已在别处登陆...";
    public const string QuitGameTip1 = "您确定要退出游戏吗？";
    public const string QuitGameTip2 = "确定要继续吗？";

    public const string NETWORK_NOT_REACH = "网络已断开，请检查网络！";

    public const string NAME = "昵称";

    public const string ROLE_LOGIN_ERROR = "角色登陆错误!";

    public const string ROLE_LOGIN_ID_ERROR = "角色Id验证错误!";

    public const string PROP_NOT_FOUND = "道具不存在!";

    public const string DIAMOND_NOT_ENOUGH = "钻石数量不够!";

    public const string ONLYNUM = "请输入数字!";

    public const string ROLE_NOT_FOUND = "角色不存在!";

    public const string HAS_FRIEND = "已经是好友!";

    public const string SELECTED_SELF = "查询的是自己!";

    public const string IS_NOT_FRIEND = "不是好友!";

    public const string HIGHEST_PK_TIMES = "已经达到每天最高PK次数!";

    public const string HIGHEST_LIKE_TIMES = "已经达到每天最高膜拜次数!";

    public const string HAS_LIKE = "已经膜拜，不能重复膜拜!";

    public const string HAS_PK = "已经PK过了，不能重复PK!";

    public const string ACCEPT_PK = "成功接收应战！快去完成你的比赛吧！";

    /// <summary>
    /// The '*' is stored as literal text; this class does no substitution on it.
    /// </summary>
    public const string BUYED_EQUIPED = "购买成功，*+1！";

    public const string BUY_FAILED = "购买失败!";

    public const string HIGHEST_SKILL = "技能已经是最高等级!";

    public const string HIGHEST_UPGRADE = "已升到最大等级!";

    public const string UPGRADE_CORN_NOT_ENOUGH = "玉米不足!";

    public const string UPGRADE_DIAMOND_NOT_ENOUGH = "钻石不足!";

    public const string CORN_NOT_ENOUGH = "玉米数不够!";

    public const string BUYED = "购买成功!";

    public const string HAS_BUYED = "已经拥有，无需购买!";

    /// <summary>
    /// Same text as PROP_NOT_FOUND, but a separate constant, so editing one leaves the other
    /// unchanged.
    /// </summary>
    public const string PROP_NOT_EXIST = "道具不存在!";
    public const string DeLETE_ERROR = "移除时错误!";

    public const string ID_NOT_NULL = "输入ID或昵称不能为空!";
    /// <summary>
    /// Same text as ONLYNUM, despite the different field name.
    /// </summary>
    public const string ID_NOT_LETTER = "请输入数字!";

    /// <summary>
    /// ADDFRIEND is an opening fragment and FRIEND a closing one; together they form one sentence
    /// only with a name joined between them.
    /// </summary>
    public const string ADDFRIEND = "恭喜你，成功添加";

    public const string FRIEND = "为好友!";

    public const string LIKE_SUCCESS = "膜拜成功!";
    
    public const string PK_SUCCESS = "发起挑战成功！快去完成你的挑战赛吧！";

    public const string INPUTNAME = "请输入用户名!";

    public const string CHECKNAME = "角色昵称不能为空，请输入1～6为用户名!";

    public const string ERRORNAME = "昵称含有敏感字符，请重新输入!";

    public const string ROLE_EXIST = "昵称已被使用!";

    /// <summary>
    /// BUY_BUFF and BUFF likewise bracket a number to form one sentence.
    /// </summary>
    public const string BUY_BUFF = "购买";

    public const string BUFF = "个挂件!";

    public const string NO_GIFT_MAIL = "没有可领取的物品";

    public const string SUCCESS = "领取成功!";

    public const string ACCEPT_PK_SUCCESS = "恭喜你战胜了好友";

    public const string ACCEPT_PK_FAILED = "Sorry,在修炼修炼吧!";

    public const string BuyLifeIsEnough="已经买活两次，不能在购买!";

    public const string BUYSUCCESS="购买成功！";

    /// <summary>
    /// Ends in '+', so a number is appended; cornCount below holds identical text.
    /// </summary>
    public const string CornPlus="玉米+";

    public const string DiamongPlus = "钻石+";

    public const string QUIT_GAME = "是否退出玉米飞车2?";

	/// <summary>
	/// BUY_LIFE_ONE is left open and BUY_LIFE_TWO is a closing fragment, so a cost goes between
	/// them.
	/// </summary>
	public const string BUY_LIFE_ONE = "是否花费";

    public const string BUY_LIFE_TWO = "原地复活？";

	/// <summary>
	/// The price and diamond amount are fixed in the text, and the \n\n and \n escapes split it
	/// across lines.
	/// </summary>
	public const string BUY_DIAMOND = "钻石可继续本局游戏 \n\n当前钻石不足，是否花费6元购买\n600钻石并继续游戏？";

    /// <summary>
    /// TIPS1 to TIPS5 describe the props numbered 0 to 4 in PropVO.pushPropType, in the same order.
    /// </summary>
    public const string TIPS1 = "车头灯:在夜晚和地下场景可发现隐藏玉米粒";
    
    public const string TIPS2 = "减震器:消除小障碍对车子的影响，5次后失效";

    public const string TIPS3 = "拦截作弊:进入游戏便有2次可用的拦截机会";

    public const string TIPS4 = "开场飞车:游戏开始飞车前进700m";

    public const string TIPS5 = "玉米守护者:一定时间内保护玉米不受Boss伤害";

    public const string NO_FRIEND_TIPS = "还没有小伙伴哦～";
    public const string NO_SYSTEM_MAIL_TIPS = "没有新的系统消息!";
    public const string NO_FRIEND_MAIL_TIPS = "没有新的好友消息!";
    
    //为来添加好友玩家
    public const string IsWaitingFriendReply = "好友申请已发出，等待对方确认！";
    
    public const string DontClickTwiceFriendApplyIdiot = "好友申请已发出，请等待~";

    public const string cornCount = "玉米+";

    /// <summary>
    /// Starts with the Chinese enumeration comma, so it reads correctly only when appended after a
    /// corn count.
    /// </summary>
    public const string DiamondCount = "、钻石+";

    public const string ApplyFriendIsFull="申请失败！您的好友数量已达上限";
    public const string AcceptFriendIsFull = "接受失败！您的好友数量已达上限";
    /// <summary>
    /// carLight through carFly700 are fourteen messages in the order of pushPropType 0 to 13
    /// documented in PropVO, one per type.
    /// </summary>
    public const string carLight="恭喜您，获得1个车头灯！";
    public const string shock="恭喜您，获得1个减震器！";
    public const string stopBoss="恭喜您，获得1个拦截者！";
    public const string Flying="恭喜您，获得1个开场飞车！";
    public const string protectCorn="恭喜您，获得1个玉米守护！";
    public const string corn200="天降横财，玉米+200！";
    public const string corn350="天降横财，玉米+350！";
    public const string corn650="天降横财，玉米+650！";
    public const string diamond="意外惊喜，捡到鸽子蛋一枚！";
    public const string doubleCorn="意外惊喜，25s内玉米收益翻倍！";
    public const string absorbAllCorn="意外惊喜，15s内享受全屏吸力！";
    public const string carFly200="意外惊喜，超级飞车前进200m！";
    public const string carFly500="意外惊喜，超级飞车前进500m！";
    public const string carFly700="意外惊喜，超级飞车前进700m！";

    public const string SkillFull="已经满级啦~";
    /// <summary>
    /// The pieces join into one constant. "current" and "target" stay as literal words, the two
    /// constants differ only in "s" versus "%", and [b] and [-] are NGUI label markup.
    /// </summary>
    public const string SkillLevelNumberDescribe="[b]升级成长：current"+ "s" + "-target"+"s"+"[-]";
    public const string SkillLevelPercentDescribe="[b]升级成长：current"+ "%" + "-target"+"%"+"[-]";

    /// <summary>
    /// These are fragments for a spend confirmation; none is a full sentence, and What holds only a
    /// question mark.
    /// </summary>
    public const string ConfirmSpend = "确定花费";
    public const string SpendCorn = "玉米解锁";
    public const string SpendDiamond = "钻石解锁";
    public const string Role = "角色";
    public const string Car = "车子";
    public const string Wheel = "轮胎";
    public const string What = "?";
	/// <summary>
	/// Same text as QuitGameTip1.
	/// </summary>
	public const string EXITGAME = "您确定要退出游戏吗？";
	public const string RESTARTGAME	= "您确定要重新开始游戏吗？";
	// Buff的描述
	public const string ScoreOnePointFive = "本局得分*1.5";
	public const string ScoreTwo = "本局得分*2";
	public const string CornOnePointFive = "本局玉米收益*1.5";
	public const string CornTwo	= "本局玉米收益*2";
	public const string CornThree = "本局玉米收益*3";
	public const string CarFly200m = "开场飞车200m";
	public const string CarFly400m = "开场飞车400m";
	public const string CarFly600m = "开场飞车600m";
	public const string CarFly800m = "开场飞车800m";	
    public const string CarFly1000m = "开场飞车1000m";
    public const string CarFly1500m = "开场飞车1500m";
    public const string CarFly3000m = "开场飞车3000m";
    /// <summary>
    /// The CarDeadFly set stops at 1000m, while the CarFly set above reaches 3000m.
    /// </summary>
    public const string CarDeadFly200m = "死亡冲刺200m";
    public const string CarDeadFly400m = "死亡冲刺400m";
    public const string CarDeadFly600m = "死亡冲刺600m";
    public const string CarDeadFly800m = "死亡冲刺800m";
    public const string CarDeadFly1000m = "死亡冲刺1000m";

    public const string LuckEggTips = "点击任意地方继续";
    public const string BuffTooMuch = "该挂件持有量已达上限，用完再买吧~";
}
