// The host's part for the friend, ranking and PK views: the friend and ranking rows, whose scripts are
// not named after their prefabs, what the find-friend and player-info pop-ups hold beyond blank
// widgets.
using System;
using UnityEngine;

public static partial class Scenes
{
    static Type[] PrefabsOfFriends(string path)
    {
        switch (path)
        {
            case "Prefab/Test_Range_Friend/showFriendDetails": return new[] { typeof(ShowFriendsView) };
            case "Prefab/Test_Range_Friend/RangeDetails": return new[] { typeof(Range) };
            case "Prefab/Friend/AddFriends": return new[] { typeof(AddFriendsPrefab), typeof(FindFriendView) };
            case "Prefab/Friend/SeePlayerInfo": return new[] { typeof(SeePlayerInfoPrefab), typeof(SeePlayerInfoView) };
        }
        return null;
    }
}

/// <summary>
/// Layout of Prefab/Friend/AddFriends: 18 slots, the found name (slot 1) in its own panel, an icon in
/// the add button (slot 3). Runs before FindFriendView's Awake.
/// </summary>
public class AddFriendsPrefab : MonoBehaviour
{
    void Awake()
    {
        GetCommponent holder = GetComponent<GetCommponent>();
        GameObject[] slots = holder.defaultGameObject;
        Array.Resize(ref slots, 18);
        for (int i = 16; i < slots.Length; i++) slots[i] = Blank.Widget(name + "_" + i, transform);
        holder.defaultGameObject = slots;
        slots[1].transform.parent = Blank.Widget("PlayerInfo", transform).transform;
        Blank.Widget("Icon", slots[3].transform);
    }
}

/// <summary>Layout of Prefab/Friend/SeePlayerInfo: the button (slot 7) holds "BtnName" and "Label". Runs before SeePlayerInfoView's Awake.</summary>
public class SeePlayerInfoPrefab : MonoBehaviour
{
    void Awake()
    {
        Transform btn = GetComponent<GetCommponent>().defaultGameObject[7].transform;
        Blank.Widget("BtnName", btn);
        Blank.Widget("Label", btn);
    }
}
