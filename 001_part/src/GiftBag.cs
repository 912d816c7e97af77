/// <summary>
/// Gift-bag states as the server sends them in the gift VOs.
/// </summary>
public class GiftBag
{
    public enum GetGiftBagStatus
    {
        GETBAG_COMPLETE = 1,    //可领取
    }
}
