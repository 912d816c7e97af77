/// <summary>
/// Central table of string constants that name assets and UI objects. Most values under "Prefab/",
/// "Icon/" or "GameProp/" are slash-separated asset paths without file extensions, in the same form
/// CommonMesgTips passes to Resources.Load. Values ending in '/' are folder prefixes that need a
/// name appended before use. The rest are bare names with no folder part; of these, the shown code
/// uses only TIPS, as a GameObject tag searched by CommonMesgTips. Everything is const, so the
/// class has no state and needs no setup.
/// </summary>
public class AllPrefabsInfo
{
    /// <summary>
    /// Each collectible path must match the asset's folder and file name exactly, spelling
    /// included, with no extension.
    /// </summary>
    public const string Apple = "Prefab/Cellect/Apple";
    public const string Banana = "Prefab/Cellect/Banana";
    public const string ColorCorn = "Prefab/Cellect/ColorCorn";    
    public const string CommonCorn = "Prefab/Cellect/CommonCorn";
    public const string CornHeap = "Prefab/Cellect/CornHeap";
    public const string FlyStar = "Prefab/Cellect/FlyStar";
    public const string Watermelon = "Prefab/Cellect/Watermelon";

    /// <summary>
    /// The trailing '/' makes this a folder prefix rather than one asset, so a file name has to be
    /// appended; the same holds for ObstacleIcon, the three Obstacle folders below and
    /// MAIN_PETICON_ATLAS.
    /// </summary>
    public const string EnemyIcon = "Icon/EnemyIcon/";

    /// <summary>
    /// The three enemy paths share the folder spelled "Enenmy", so renaming that folder means
    /// editing all three values together.
    /// </summary>
    public const string EnemyCannotEatCorn = "Prefab/Enenmy/CannotEatCorn";

    public const string EnemyScore = "Prefab/Enenmy/Score";

    public const string EnemyTouchDeath = "Prefab/Enenmy/TouchDeath";
       
    public const string ObstacleIcon = "Icon/ObstacleIcon/";

    /// <summary>
    /// These three Obstacle prefixes end in '/', unlike Thorn, which names a single asset under the
    /// same parent folder.
    /// </summary>
    public const string ObstacleCallBoss = "Prefab/GameMonster/Obstacle/CallBoss/";

    public const string ObstacleScore = "Prefab/GameMonster/Obstacle/Score/";

    public const string ObstacleTouchDeath = "Prefab/GameMonster/Obstacle/TouchDeath/";

    public const string Thorn = "Prefab/GameMonster/Obstacle/Thorn";

    /// <summary>
    /// Despite the Obstacle prefix in the field name, the value points into the Boss folder.
    /// </summary>
    public const string ObstacleFire = "Prefab/GameMonster/Boss/Fire";

    /// <summary>
    /// From here most values are bare names with no folder part, mixed with a few full paths such
    /// as DRIVER_ATLAS, so check which form a constant has before using it where a path is
    /// expected.
    /// </summary>
    public const string SORT_GAME_SCORE = "RangeDetails";
    public const string PLAYER_EQUIPMENT = "Player";
    public const string CAR_EQUIPMENT = "Car";
    public const string WHEEL_EQUIPMENT = "Wheel";
    public const string BUFF_EQUIPMENT = "Buff";
    public const string SKILL_PANEL = "SkillPanel";
    public const string EQUIPMENT = "EquipmentItems";
    public const string PROP_CAR_EQUIPMENT = "CarEquipment";
    public const string PROP_WHEEL_EQUIPMENT = "WheelEquipment";
    public const string PROP_BUFF_EQUIPMENT = "BuffEquipment";
    public const string SHOW_PLAYER_PROP = "ShowPlayerProp";
    public const string SHOW_PROP_ANIM = "showPropAnim";
    public const string PLAYERTASK = "PlayerTask";
    public const string SHOWBUFF = "ShowBuff";
    public const string SHOP_LIST = "ShopList";
    public const string DRIVER_ATLAS = "GameProp/Driver/DriverAtlas";
    /// <summary>
    /// CAR_ATLAS and WHEEL_ATLAS are bare lowercase names, while the driver, buff, pet and
    /// corn-diamond atlases are full paths.
    /// </summary>
    public const string CAR_ATLAS = "carAtlas";
    public const string WHEEL_ATLAS = "wheelAtlas";
    public const string BUFF_ATLAS = "GameProp/Buff/BuffAtlas";
    public const string PETICON_ATLAS = "GameProp/Pet/PetIconViewAtlas";
    public const string MAIN_PETICON_ATLAS = "GameProp/MainPetIcon/";
    public const string CORN_DIAMOND_ATLAS = "GameProp/CornDiamond/ShopCornAtlas";

    public const string MASKPANEL = "Prefab/MaskPanel/MaskPanel";

    public const string Mail = "Mail";
    public const string PKMail = "PKMail";
    public const string AwardMail = "AwardMail";

    public const string MailTitle = "MailTitle";

    public const string MailContent = "MailContent";

    public const string showFriendDetails = "showFriendDetails";

    public const string AddFriends = "AddFriends";
    public const string SeePlayerInfo = "SeePlayerInfo";

    /// <summary>
    /// CommonMesgTips passes this to FindGameObjectWithTag every frame, so the tip prefab must
    /// carry exactly this tag; Unity throws if the tag is not defined in the project.
    /// </summary>
    public const string TIPS = "MsgTips";

    public const string StartLand = "StartLand";

    /// <summary>
    /// The value is "MidLand" with a capital L even though the field is Midland; only the value
    /// reaches consumers.
    /// </summary>
    public const string Midland = "MidLand";

    public const string EndLand = "EndLand";

    public const string Smoke = "Smoke";

    public const string Cloud = "Cloud";

    /// <summary>
    /// The value carries an extra "_Bg" suffix that the field name does not.
    /// </summary>
    public const string Dusk_Bird = "Dusk_Bird_Bg";

    public const string Ground_Spider= "Ground_Spider";
    
    public const string Night_Wizard = "Night_Wizard";

    public const string Rain_Dragonfly = "Rain_Dragonfly";

    /// <summary>
    /// The value starts lowercase ("sunBoss"), unlike the other boss names here.
    /// </summary>
    public const string SunBoss = "sunBoss";

    public const string NightFrost = "NightFrost";

    public const string GroundPig = "GroundPig";

    public const string RainClouds = "RainClouds";

    public const string MIDSCENE = "MidScene";

    public const string PK = "PK";

    public const string RECONNECT = "ReConnectTip";

    public const string GAMETIPS = "GameTips";

    /// <summary>
    /// A full path, unlike the bare-name tip keys around it.
    /// </summary>
    public const string BUY_WARNING_TIPS = "Prefab/Main/BuyWarningTips";

    /// <summary>
    /// CAR holds "RunCar" while CAR_EQUIPMENT holds "Car"; the similar field names hold unrelated
    /// values.
    /// </summary>
    public const string CAR = "RunCar";

    public const string STORYANIM = "StoryAnim";

    public const string MOUSE = "MouseRun";

    public const string DUCK = "Night_Duck";

    /// <summary>
    /// APPLE is a bare name and differs from the collectible path in Apple; C# treats the two
    /// fields as separate only because of letter case.
    /// </summary>
    public const string APPLE = "Ground_Apple";

    public const string FROG = "Rain_Frog_Jump";

    /// <summary>
    /// Each *_DROP path ends with exactly its matching *_Name value (here Dusk_Mouse_Drop), so
    /// rename both members of a pair together.
    /// </summary>
    public const string MOUSE_DROP = "Prefab/Monster/Dusk/Dusk_Mouse_Drop";

    public const string MOUSE_DROP_Name = "Dusk_Mouse_Drop";

    public const string DUCK_DROP = "Prefab/Monster/Night/Night_Duck_Drop";

    public const string DUCK_DROP_Name = "Night_Duck_Drop";

    public const string APPLE_DROP = "Prefab/Monster/Ground/Ground_Apple_Drop";

    public const string APPLE_DROP_Name = "Ground_Apple_Drop";

    public const string FROG_DROP = "Prefab/Monster/Rain/Rain_Frog_Drop";

    public const string FROG_DROP_Name = "Rain_Frog_Drop";

    public const string BuyCorn = "Sale_CornDetails";

    public const string BuyDiamond = "Sale_DiamondDetails";

    /// <summary>
    /// BuyGoodsTips is a bare name while BuyGoodsBuffTips below is a full path.
    /// </summary>
    public const string BuyGoodsTips = "ConfirmBuyWindow";

    public const string BuyGoodsBuffTips = "Prefab/Common/ConfirmBuyBuffWindow";

    /// <summary>
    /// Land paths use numbered folders (1 Dusk, 2 Ground, 3 Night, 4 Rain), each with Start, Mid
    /// and End pieces in two variants; the Start fields are named Start1 and Start2, but their
    /// values use _Start_1 and _Start_2.
    /// </summary>
    public const string Dusk_land_Start1 = "Prefab/Land/1/Dusk_land_Start_1";
    public const string Dusk_land_Start2 = "Prefab/Land/1/Dusk_land_Start_2";

    public const string Dusk_land_Mid_1 = "Prefab/Land/1/Dusk_land_Mid_1";
    public const string Dusk_land_Mid_2 = "Prefab/Land/1/Dusk_land_Mid_2";

    public const string Dusk_land_End_1 = "Prefab/Land/1/Dusk_land_End_1";
    public const string Dusk_land_End_2 = "Prefab/Land/1/Dusk_land_End_2";

    public const string Ground_land_Start1 = "Prefab/Land/2/Ground_land_Start_1";
    public const string Ground_land_Start2 = "Prefab/Land/2/Ground_land_Start_2";

    public const string Ground_land_Mid_1 = "Prefab/Land/2/Ground_land_Mid_1";
    public const string Ground_land_Mid_2 = "Prefab/Land/2/Ground_land_Mid_2";

    public const string Ground_land_End_1 = "Prefab/Land/2/Ground_land_End_1";
    public const string Ground_land_End_2 = "Prefab/Land/2/Ground_land_End_2";

    public const string Night_land_Start1 = "Prefab/Land/3/Night_land_Start_1";
    public const string Night_land_Start2 = "Prefab/Land/3/Night_land_Start_2";

    public const string Night_land_Mid_1 = "Prefab/Land/3/Night_land_Mid_1";
    public const string Night_land_Mid_2 = "Prefab/Land/3/Night_land_Mid_2";

    public const string Night_land_End_1 = "Prefab/Land/3/Night_land_End_1";
    public const string Night_land_End_2 = "Prefab/Land/3/Night_land_End_2";

    public const string Rain_land_Start1 = "Prefab/Land/4/Rain_land_Start_1";
    public const string Rain_land_Start2 = "Prefab/Land/4/Rain_land_Start_2";

    public const string Rain_land_Mid_1 = "Prefab/Land/4/Rain_land_Mid_1";
    public const string Rain_land_Mid_2 = "Prefab/Land/4/Rain_land_Mid_2";

    public const string Rain_land_End_1 = "Prefab/Land/4/Rain_land_End_1";
    public const string Rain_land_End_2 = "Prefab/Land/4/Rain_land_End_2";

    /// <summary>
    /// Shares its name with the RandomName class; inside this class the bare name means this
    /// constant.
    /// </summary>
    public const string RandomName = "NameDialoge";

    /// <summary>
    /// Has no trailing slash, unlike the Icon folder prefixes, so it names one asset path.
    /// </summary>
    public const string AwardIcon = "Prefab/Main/Icon";
}
