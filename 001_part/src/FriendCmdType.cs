/// <summary>
/// Commands of Modules.FRIEND (8/0 to 8/8 are taken).
/// </summary>
public enum FriendCmdType
{
    RandomrefereccmdResType = 9,
}
