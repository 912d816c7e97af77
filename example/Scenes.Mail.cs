// The host's part for the mail area: Prefab/Mail/Mail (MailView), MailTitle (MailTitleView) and
// MailContent (MailContentView) are found by name; this adds what their files hold beyond blank
// widgets, the reward icon they show (Prefab/Main/Icon).
using System;
using UnityEngine;

public static partial class Scenes
{
    static Type[] PrefabsOfMail(string path)
    {
        switch (path)
        {
            case "Prefab/Mail/MailTitle": return new[] { typeof(MailTitlePrefab), typeof(MailTitleView) };
            case "Prefab/Mail/MailContent": return new[] { typeof(MailContentPrefab), typeof(MailContentView) };
            case "Prefab/Main/Icon": return new[] { typeof(AwardIcon) };
        }
        return null;
    }
}

/// <summary>
/// Layout of Prefab/Mail/MailTitle: the row itself is its button (slot 0), as MailMediator reads the
/// clicked button's MailTitleView. Runs before MailTitleView's Awake.
/// </summary>
public class MailTitlePrefab : MonoBehaviour
{
    void Awake()
    {
        GetComponent<GetCommponent>().defaultGameObject[0] = gameObject;
    }
}

/// <summary>
/// Layout of Prefab/Mail/MailContent: the gift box (slot 5) holds the "GiftTitle" label; the confirm
/// sprite (slot 3) sits under its own object in the panel, which a PK-result notice hides.
/// </summary>
public class MailContentPrefab : MonoBehaviour
{
    void Awake()
    {
        GameObject[] slots = GetComponent<GetCommponent>().defaultGameObject;
        Blank.Widget("GiftTitle", slots[5].transform);
        slots[3].transform.parent = Blank.Widget("ConfirmSpriteHolder", transform).transform;
    }
}
