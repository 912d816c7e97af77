/// <summary>
/// Slots of the RestartGame prefab's GetCommponent list (the layout of ExitGame).
/// </summary>
public enum RestartGameEnum
{
    content,
    childContent,
    no,
    yes,
}
