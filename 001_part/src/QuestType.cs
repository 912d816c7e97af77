/// <summary>
/// Task ids counted when a goods item is picked up (CellectGoods): the plain names are the
/// single-run tasks, the Target names the daily ones (see TaskId).
/// </summary>
public enum QuestType
{
    FlyStar = 1,
    Watermelon = 2,
    Apple = 3,
    Banana = 4,
    ColorCorn = 5,
    Target = 6,
    Target3 = 7,
    Target1 = 8,
    Target2 = 9,
    Target4 = 10,
}
