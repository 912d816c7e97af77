// The host's part for the main menu: the "Main" scene as the code looks it up (MainStartGameControl's
// 38 slots, the start button, the settings bar, the ranking/friends tabs with the add-friend button,
// the buff shop list, the corn/diamond shop pop-up and the game timer), and the main-menu prefabs
// whose script is not named after the prefab.
using System;
using UnityEngine;

public static partial class Scenes
{
    static void SceneMain()
    {
        // The menu and the settings bar sit in a panel under the UI camera: the pop-ups of the
        // ranking and friend rows climb seven parents from a row, those of the shop packs six, the
        // add-friend button five and the settings story button two.
        var panel = new GameObject("Panel");
        panel.AddComponent<UIPanel>();
        panel.transform.parent = GameObject.Find("UI Root/Camera").transform;
        new GameObject("GameTimeManage").AddComponent<GameTimeManage>();
        // The pay guide is placed under it, found by name or by tag.
        GameObject menu = Blank.View("1_MainMenu", 38, typeof(MainStartGameControl));
        menu.transform.parent = panel.transform;
        menu.tag = "MainMenu";
        menu.GetComponent<GetCommponent>().defaultGameObject[37].AddComponent<Animation>();
        GameObject sale = Slot(menu, 27, Blank.View("Corn_Diamond_Sale", 5, typeof(CornDiamondPopWindow)));
        sale.SetActive(false);
        Slot(menu, 16, Blank.View("goo", 0, typeof(GameView)));
        // The buff shop list sits four levels under the menu, where it places its money prompt.
        Transform shop = Blank.Widget("ScrollView", Blank.Widget("Panel", menu.GetComponent<GetCommponent>().defaultGameObject[18].transform).transform).transform;
        Blank.View("ShopList", 1, typeof(LoadShopList)).transform.parent = shop;

        // Tabs: slot 2 the ranking, slot 3 the friends; child 1/0/1 is the ranking background.
        GameObject tabs = Slot(menu, 23, Blank.View("TabFriendAndRange", 4, typeof(FriendAndRangController)));
        Slot(tabs, 2, Blank.View("Range", 2, typeof(RangeListControl)));
        GameObject friends = Slot(tabs, 3, Blank.View("Friends", 2, typeof(FriendsListControl)));
        Blank.View("AddFriend", 1, typeof(AddFriendsView)).transform.parent = friends.transform;
        GameObject list = Blank.Widget("list", tabs.transform.GetChild(1));
        Blank.Widget("frame", list.transform);
        Blank.Widget("rangeBg", list.transform);

        // The settings bar: its list (slot 5) slides out to below the button, the about page (slot 7) starts hidden.
        GameObject setting = Blank.View("Setting", 16, typeof(SettingCtrl));
        setting.transform.parent = panel.transform;
        GameObject[] bar = setting.GetComponent<GetCommponent>().defaultGameObject;
        bar[5].GetComponent<TweenPosition>().to = new Vector3(0, -100, 0);
        bar[7].SetActive(false);
        bar[15] = sale;
    }

    /// <summary>Main-menu prefabs whose script is not named after the prefab.</summary>
    static Type[] PrefabsOfMainMenu(string path)
    {
        switch (path)
        {
            case "Prefab/Main/ShowPlayerProp": return new[] { typeof(showPlayerProp) };
            case "Prefab/Test_Range_Friend/RangeDetails": return new[] { typeof(Range) };
            case "Prefab/Main/SignInSystem/SignInItem": return new[] { typeof(SignInItemLayout), typeof(SignInItemView) };
            case "Prefab/GetReward/getRewardItem": return new[] { typeof(GetRewardItemLayout), typeof(GetRewardItem) };
            case "Prefab/Main/Task/NewTask": return new[] { typeof(PlayerTaskNewView) };
            case "Prefab/Main/Task/TaskItem": return new[] { typeof(TaskItemLayout), typeof(TaskItemView) };
            case "Prefab/Main/AchievementSystem/AchievementItem": return new[] { typeof(ClickAchievementItem) };
            case "Prefab/Main/GiftBagSystem/GiftBag": return new[] { typeof(GiftBagLayout), typeof(GiftBagView) };
            case "Prefab/Main/GiftBagSystem/GiftRewardItem": return new[] { typeof(GiftRewardtItem) };
            case "Prefab/Common/MsgTips": return new[] { typeof(MsgTipsItem) };
        }
        return null;
    }

    /// <summary>Puts a view in a holder's slot, under the holder, in place of the blank widget.</summary>
    static GameObject Slot(GameObject holder, int index, GameObject view)
    {
        GameObject[] slots = holder.GetComponent<GetCommponent>().defaultGameObject;
        UnityEngine.Object.Destroy(slots[index]);
        view.transform.parent = holder.transform;
        slots[index] = view;
        return view;
    }
}

// Prefab layouts the game's scripts rely on that a holder of blank children lacks. Each is the first
// script of its prefab, so its Awake runs before the view's Awake reads the slots.

/// <summary>SignInItem: the clickable day sprite (slot 3) is the item's own object.</summary>
public class SignInItemLayout : MonoBehaviour
{
    void Awake()
    {
        GetComponent<GetCommponent>().defaultGameObject[3] = gameObject;
    }
}

/// <summary>getRewardItem: the background (slot 8) is an Animation.</summary>
public class GetRewardItemLayout : MonoBehaviour
{
    void Awake()
    {
        GetComponent<GetCommponent>().defaultGameObject[8].AddComponent<Animation>();
    }
}

/// <summary>TaskItem: the go and claim buttons (slots 6, 7) are children of a child of the row.</summary>
public class TaskItemLayout : MonoBehaviour
{
    void Awake()
    {
        GameObject[] slots = GetComponent<GetCommponent>().defaultGameObject;
        Transform buttons = Blank.Widget("Buttons", transform).transform;
        slots[6].transform.parent = buttons;
        slots[7].transform.parent = buttons;
    }
}

/// <summary>GiftBag: 39 slots, more than a prefab's blank holder has.</summary>
public class GiftBagLayout : MonoBehaviour
{
    void Awake()
    {
        GetCommponent holder = GetComponent<GetCommponent>();
        var slots = new System.Collections.Generic.List<GameObject>(holder.defaultGameObject);
        while (slots.Count < 39) slots.Add(Blank.Widget(name + "_" + slots.Count, transform));
        holder.defaultGameObject = slots.ToArray();
    }
}
