/// <summary>
/// Slots of the ExtraProp prefab's GetCommponent list.
/// </summary>
public enum ExtraPropEnum
{
    Label,
    Icon,
}
