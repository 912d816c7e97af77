// The host's part for the friend, ranking and PK views: their prefabs as the engine would make them
// from the files, where the script is not named like the prefab or looks up more than blank widgets.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Friend and ranking rows and the tip these views show, whose scripts are not named after their prefabs.</summary>
    static Type[] PrefabsOfFriends(string path)
    {
        switch (path)
        {
            case "Prefab/Common/MsgTips": return new[] { typeof(MsgTipsItem) };
            case "Prefab/Test_Range_Friend/showFriendDetails": return new[] { typeof(ShowFriendsView) };
            case "Prefab/Test_Range_Friend/RangeDetails": return new[] { typeof(Range) };
        }
        return null;
    }

    /// <summary>The find-friend pop-up: the found name sits in its own panel; the add button has an icon child.</summary>
    static GameObject PrefabAddFriends()
    {
        GameObject view = Blank.View("AddFriends", 18);
        GameObject[] slots = view.GetComponent<GetCommponent>().defaultGameObject;
        slots[1].transform.parent = Blank.Widget("PlayerInfo", view.transform).transform;
        Blank.Widget("Icon", slots[3].transform);
        view.AddComponent<FindFriendView>();
        return view;
    }

    /// <summary>Another player's info: the button holds its caption sprite "BtnName" and a "Label".</summary>
    static GameObject PrefabSeePlayerInfo()
    {
        GameObject view = Blank.View("SeePlayerInfo", 12);
        Transform btn = view.GetComponent<GetCommponent>().defaultGameObject[7].transform;
        Blank.Widget("BtnName", btn);
        Blank.Widget("Label", btn);
        view.AddComponent<SeePlayerInfoView>();
        return view;
    }
}
