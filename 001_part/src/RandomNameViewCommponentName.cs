/// <summary>
/// Slots of the NameDialoge prefab's GetCommponent list.
/// </summary>
public enum RandomNameViewCommponentName
{
    RandomNameView_BackGround,
    RandomNameView_InputName,
    RandomNameView_RandomBtn,
    RandomNameView_PlayName,
}
