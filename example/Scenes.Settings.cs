// The host's part for settings, sharing, the pay guide and the common pop-ups: the prefabs of these
// areas whose script is not named after the prefab, and what their files hold beyond blank widgets.
using System;
using UnityEngine;

public static partial class Scenes
{
    static Type[] PrefabsOfSettings(string path)
    {
        switch (path)
        {
            case "Prefab/StoryAnim/StoryAnim": return new[] { typeof(StoryAnimPrefab) };
            case "Prefab/Game/GuidePaying": return new[] { typeof(GuidePayNewView) };
            case "Prefab/Main/Corn_Diamond_Sale": return new[] { typeof(CornDiamondPopWindow) };
        }
        return null;
    }
}

/// <summary>
/// Layout of Prefab/StoryAnim/StoryAnim: two pages (slots 0, 1); the first page holds "Next",
/// switched on when the page's animation ends, whose StoryAnimCtr turns to the second page.
/// </summary>
public class StoryAnimPrefab : MonoBehaviour
{
    void Awake()
    {
        GameObject[] pages = GetComponent<GetCommponent>().defaultGameObject;
        pages[1].SetActive(false);
        GameObject next = new GameObject("Next");
        next.transform.parent = pages[0].transform;
        next.SetActive(false);
        StoryAnimCtr ctr = next.AddComponent<StoryAnimCtr>();
        ctr.next = pages[1];
        ctr.deactive = pages[0];
    }
}
