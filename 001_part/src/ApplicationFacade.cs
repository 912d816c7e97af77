/*
 * Defines the notification names that the program's commands, mediators and proxies exchange, and
 * the facade that wires commands and proxies into PureMVC. The two notification classes only hold
 * string fields. PureMVC routes a notification by its name string, so two fields with equal values
 * reach the same observers, whichever class they sit in. ApplicationFacade is a lazily created
 * singleton. StartUp has to run before the notifications it wires up are sent: it first registers
 * and fires the four registration commands, then registers the remaining proxies and commands that
 * later notifications are routed to.
 */
using PureMVC.Patterns;

/// <summary>
/// A table of notification names. It derives from SimpleCommand but defines no Execute of its own,
/// so code only reads its static fields.
/// </summary>
public class GetMainViewNotification : SimpleCommand
{
    public static string GetMainView = "GetMainView";
    
    public static string HandlePropView = "HandlePropView";

    public static string HandleProp0View = "HandleProp0View";

    public static string CarHandlePropView = "CarHandlePropView";

    public static string PlayerEquipmentView = "PlayerEquipmentView";

    public static string ShopListBuyBuff = "ShopListBuyBuff";

    /// <summary>
    /// 接收服务器玩家进阶信息
    /// </summary>
    public static string PlayerEquipmentResponse = "PlayerEquipmentResponse";

    /// <summary>
    /// Holds the same string as EquipmentsNotification.CarEquipmentView, so sending either field
    /// reaches the same observers. WheelEquipmentView and BuffEquipmentView below are shared with
    /// that class in the same way.
    /// </summary>
    public static string CarEquipmentView = "CarEquipmentView";

    public static string WheelEquipmentView = "WheelEquipmentView";
    public static string BuffEquipmentView = "BuffEquipmentView";

    public static string HandlePendantView = "HandlePendantView";
    public static string HandlePendantListView = "HandlePendantListView";

    public static string MailTitleView = "MailTitleView";
    public static string MailView = "MailView";
    public static string MailContentView = "MailContentView";
    public static string MailGainAll = "MailGainAll";
    public static string RefreshMail = "RefreshMail";

    public static string FindFriendView = "FindFriendView";
    public static string AddFriendView = "AddFriendView";
    public static string DelFriend = "DelFriend";
    /// <summary>
    /// The field name is upper case, but the value is "Like". Notification names are matched as
    /// exact strings, so an observer has to listen for "Like", whichever field it reads the name
    /// from.
    /// </summary>
    public static string LIKE = "Like";

    public static string PK = "PK";
    public static string PKResult = "PKResult";
    public static string RefreshBuff = "RefreshBuff";
    public static string RefreshShopBuff = "RefreshShopBuff";


    public static string RefreshFriendList = "RefreshFriendList";
    public static string RefreshFriends = "RefreshFriends";
    public static string RefreshRangeList = "RefreshRangeList";

    public static string PKING = "PKING";
    public static string GamMediator_Send = "GamMediator_Send";
    public static string TASK_AWARD = "TASK_AWARD";
    public static string TASK00 = "TASK00";
    public static string ACCEPT_PK = "ACCEPT_PK";
    public static string PUSH_ACCEPT_PK = "PUSH_ACCEPT_PK";
    public static string ACCEPT_PK_Start = "ACCEPT_PK_Start";
    public static string DestoryMail = "DestoryMail";
    public static string BuyCorn = "BuyCorn";
    public static string BuyDiamond = "BuyDiamond";
    public static string BuyGiftBagSuccess = "BuyGiftBagSuccess";
    public static string RefreshBuffNum = "RefreshBuffNum";
    public static string RefreshMailStatus = "RefreshMailStatus";
    public static string SendRefreshRangeList = "SendRefreshRangeList";
    public static string PkCount = "PkCount";
    public static string ReplyFriendResponses = "ReplyFriendResponses";
    public static string RandomReferResponses = "RandomReferResponses";
    public static string ShowMailRedPoints = "ShowMailRedPoints";
    public static string RefreshFirendListFromMails = "RefreshFirendListFromMails";

    public static string ShopListBuffCount = "ShopListBuffCount";
    public static string RefreshShopListBuffCount = "RefreshShopListBuffCount";
    public static string HasFriendToRefreshRangeList = "HasFriendToRefreshRangeList";
    public static string DeleteFriendAfterRefreshFriendList = "DeleteFriendAfterRefreshFriendList";

    public static string DeleteSeeFriendView = "DeleteSeeFriendView";
    public static string RefuseApplyFriendRequest = "RefuseApplyFriendRequest";

    public static string SingleAchievementRequest = "SingleAchievementRequest";

    public static string SingleGiftBagFinishRequest = "SingleGiftBagFinishRequest";

    public static string OpenSpecialUI = "OpenSpecialUI";

    public static string IsShowTaskRedPoint = "IsShowTaskRedPoint";
}

/// <summary>
/// A second name table of the same kind. The values of CarEquipmentView, WheelEquipmentView and
/// BuffEquipmentView repeat those in GetMainViewNotification, so both classes name the same three
/// notifications.
/// </summary>
public class EquipmentsNotification : SimpleCommand
{
    public static string SkillUpgradeView = "SkillUpgradeView";
    /// <summary>
    /// The field name is plural, but the value is "EquipmentsView". Senders and listeners must use
    /// this field or that exact string.
    /// </summary>
    public static string EquipmentsViews = "EquipmentsView";
    public static string CarEquipmentView = "CarEquipmentView";

    public static string WheelEquipmentView = "WheelEquipmentView";
    public static string BuffEquipmentView = "BuffEquipmentView";

    public static string ShopListView = "ShopListView";

    public static string RoleUpgradeView = "RoleUpgradeView";

    public static string CarUpgradeView = "CarUpgradeView";

    public static string ClickAchievementItemView = "ClickAchievementItemView";

    public static string PetView = "PetView";
    public static string SelectedPetView = "SelectedPetView";

    public static string LotteryView = "LotteryView";

    public static string GiftBagFirstTopUpView = "GiftBagFirstTopUpView";

    public static string GiftBagClickGiftRewardView = "GiftBagClickGiftRewardView";

    public static string SignInView = "SignInView";

    public static string MainSignInView = "MainSignInView";	
}

/// <summary>
/// The program's one facade. StartUp registers what the program needs before the first
/// notification: the four registration commands (run at once), and every other proxy and command
/// that the code retrieves or sends to and that nothing else registers.
/// </summary>
public class ApplicationFacade : Facade
{
    /// <summary>
    /// The first call creates the facade and stores it in the static instance field. Later calls
    /// return that same object, cast back to ApplicationFacade.
    /// </summary>
    public static ApplicationFacade GetInstance()
    {
        if (instance == null)
        {
            instance = new ApplicationFacade();
        }
        return instance as ApplicationFacade;
    }

    /// <summary>
    /// In PureMVC, sending a notification whose name maps to a registered command creates that
    /// command and runs its Execute. Each registration command is therefore registered before it is
    /// sent, because a send with no command registered reaches nothing. The four run in the order
    /// they are sent: LoginReg, GameReg, FriendReg, FinishGameReg. All four run before the proxies
    /// below are registered here.
    /// </summary>
    public void StartUp()
    {
        RegisterCommand(LoginRegCommand.Name, typeof(LoginRegCommand));
        RegisterCommand(GameRegCommand.Name, typeof(GameRegCommand));
        RegisterCommand(FriendRegCommand.Name, typeof(FriendRegCommand));
        RegisterCommand(FinishGameRegCommand.Name, typeof(FinishGameRegCommand));
        SendNotification(LoginRegCommand.Name);
        SendNotification(GameRegCommand.Name);
        SendNotification(FriendRegCommand.Name);
        SendNotification(FinishGameRegCommand.Name);

        // Server pushes and the heartbeat.
        RegisterProxy(new PublicProxy());
        // RegisterProxy keys each proxy by its name and calls the proxy's OnRegister as it is
        // added. A command that retrieves one of these proxies by name finds it once this point
        // has passed. A second proxy with the same name would replace the first.
        RegisterProxy(new HeartProxy());
        RegisterProxy(new PKProxy());
        RegisterProxy(new MailProxy());
        // Main menu.
        RegisterProxy(new SignInProxy());
        RegisterProxy(new SignInCheckedProxy());
        RegisterProxy(new PlayerTaskProxy());
        RegisterProxy(new SelectedPetProxy());
        RegisterProxy(new ClickAchievementItemProxy());
        RegisterProxy(new ClickGiftRewardtItemProxy());
        RegisterProxy(new FirstTopupProxy());
        RegisterProxy(new RoleUpgradeProxy());
        RegisterProxy(new CarUpgradeProxy());
        RegisterProxy(new SkillUpgradeProxy());
        // Shop and equipment.
        RegisterProxy(new BuyCornProxy());
        RegisterProxy(new BuyDiamondProxy());
        RegisterProxy(new ShopListProxy());
        RegisterProxy(new HandleProp0Proxy());
        RegisterProxy(new HandlePendantProxy());
        RegisterProxy(new PlayerEquipmentViewProxy());
        RegisterProxy(new BuffEquipmentProxy());
        RegisterProxy(new CarEquipmentProxy());
        RegisterProxy(new WheelEquipmentProxy());

        // These commands are only registered, not sent. Each one runs later, as a fresh instance
        // for every notification, whenever a notification carrying its Name is sent.
        RegisterCommand(AcceptPkCommand.Name, typeof(AcceptPkCommand));
        RegisterCommand(MailCommand.Name, typeof(MailCommand));
        RegisterCommand(MailTitleCommand.Name, typeof(MailTitleCommand));
        RegisterCommand(MailContentCommand.Name, typeof(MailContentCommand));
        RegisterCommand(MailDeleteCommand.Name, typeof(MailDeleteCommand));
        RegisterCommand(SignInCommand.Name, typeof(SignInCommand));
        RegisterCommand(SignInCheckedCommand.Name, typeof(SignInCheckedCommand));
        RegisterCommand(PlayerTaskCommand.Name, typeof(PlayerTaskCommand));
        RegisterCommand(SelectedPetCommand.Name, typeof(SelectedPetCommand));
        RegisterCommand(ClickAchievementItemCommand.Name, typeof(ClickAchievementItemCommand));
        RegisterCommand(ClickGiftRewardtItemCommand.Name, typeof(ClickGiftRewardtItemCommand));
        RegisterCommand(FirstTopupCommand.Name, typeof(FirstTopupCommand));
        RegisterCommand(RoleUpgradeCommand.Name, typeof(RoleUpgradeCommand));
        RegisterCommand(CarUpgradeCommand.Name, typeof(CarUpgradeCommand));
        RegisterCommand(SkillUpgradeCommand.Name, typeof(SkillUpgradeCommand));
        RegisterCommand(BuyCornCommand.Name, typeof(BuyCornCommand));
        RegisterCommand(BuyDiamondCommand.Name, typeof(BuyDiamondCommand));
        RegisterCommand(BuyDiamondSuccessCommand.Name, typeof(BuyDiamondSuccessCommand));
        RegisterCommand(ShopListCommand.Name, typeof(ShopListCommand));
        RegisterCommand(HandleProp0Command.Name, typeof(HandleProp0Command));
        RegisterCommand(HandlePendantCommand.Name, typeof(HandlePendantCommand));
        RegisterCommand(PlayerEquipmentCommand.Name, typeof(PlayerEquipmentCommand));
        RegisterCommand(BuffEquipmentCommand.Name, typeof(BuffEquipmentCommand));
    }
}
