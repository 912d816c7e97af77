/// <summary>
/// Slots of the DiamondIsNotEnoughToBuyLife prefab's GetCommponent list.
/// </summary>
public enum BuyLifeEnum
{
    Yes,
    No,
    Content,
}
