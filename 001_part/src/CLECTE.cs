/// <summary>
/// Goods ids that obstacles drop (the same ids as CellectId).
/// </summary>
public enum CLECTE
{
    CommonCorn = 30001,
    ColorCorn = 30002,
    Apple = 30003,
    Banner = 30004,
    CornHeap = 30005,
    watermelon = 30006,
    FlyStar = 30007,
}
