/// <summary>
/// Slots of the CornDiamondPopWindow prefab's GetCommponent list: close button, corn grid, diamond
/// grid, corn tab, diamond tab.
/// </summary>
public enum CornDiamondCommponetName
{
    index0,
    index1,
    index2,
    index3,
    index4,
}
