/// <summary>
/// Scene-name constants; CommonMesgTips compares GAME with Application.loadedLevelName to choose
/// where a tip is parented.
/// </summary>
public class GameScene
{
    public const string LOGIN = "Login";
    public const string LOGINSTART = "LoginStart";
    public const string MAIN = "Main";
    public const string LOADING = "Loading";
    public const string GAME = "TestGame";
    public const string GAMEOVER = "GameOver";
    public const string NEWGUIDE = "NewGuide";
    public const string LoadResources = "LoadResources";
    public const string ChinaMobile = "ChinaMobile";
}
