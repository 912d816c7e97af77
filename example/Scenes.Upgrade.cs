// The host's part for the upgrade, skill, pet and lottery panels of the main menu: the prefabs whose
// script is not named after the prefab.
using System;

public static partial class Scenes
{
    static Type[] PrefabsOfUpgrade(string path)
    {
        switch (path)
        {
            case "Prefab/Main/Equipment/EquipmentItems": return new[] { typeof(ClickEquipmentItem) };
            case "Prefab/Main/PetSystem/Pet": return new[] { typeof(PetView) };
            case "Prefab/Common/MsgTips": return new[] { typeof(MsgTipsItem) };
        }
        return null;
    }
}
