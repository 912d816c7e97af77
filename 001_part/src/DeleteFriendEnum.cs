/// <summary>
/// Slots of the DeleteFriend prefab's GetCommponent list (the layout of ExitGame).
/// </summary>
public enum DeleteFriendEnum
{
    content,
    childContent,
    no,
    yes,
}
