// The host's part for the end of a run: the GameOver scene and the prefabs of pause, revive, give-up
// and the in-run pieces whose script is not named after the prefab.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The run's result, whose share slot holds the share panel (hidden until the share button opens
    /// it), and the hint to upgrade the car or the driver.
    /// </summary>
    static void SceneGameOver()
    {
        GameObject view = Blank.View("FinishGameView", 15);
        Slot(view, 8, Blank.View("ShareInterface", 8, typeof(ShareGameToPlatfom))).SetActive(false);
        view.AddComponent<FinishGameView>();
        Blank.View("GoToSpecialUI", 2, typeof(GoToSpecialUI));
        // The game timer the quit dialog (Back) pauses, as in the menu's scenes.
        new GameObject("GameTimeManage").AddComponent<GameTimeManage>();
    }

    static Type[] PrefabsOfRunEnd(string path)
    {
        switch (path)
        {
            case "Prefab/GameTip/GameTips": return new[] { typeof(GameTips), typeof(GameMonsterTip) };
            // The bonus level's road: its first piece stops the normal land, its last one ends the
            // level and switches the scene's land and background.
            case "Prefab/Land/Dusk/AwardLevel/AwardRoadStart": return new[] { typeof(AwardLevelStart), typeof(StopLoadSceneLand) };
            case "Prefab/Land/Dusk/AwardLevel/AwardRoadEnd": return new[] { typeof(AwardLevelEnd), typeof(SetScene) };
            case "Prefab/Land/Dusk/AwardLevel/AwardRoadMid":
            case "Prefab/Land/Dusk/AwardLevel/yunshi01":
            case "Prefab/Land/Dusk/AwardLevel/yunshi02":
            case "Prefab/Land/Dusk/AwardLevel/yunshi03": return new[] { typeof(AwardLevel) };
        }
        return null;
    }

    /// <summary>The run-end prefabs that are more than a script on blank widgets.</summary>
    static GameObject PrefabOfRunEnd(string path)
    {
        if (path == "Prefab/Game/GamePauseWindow")
        {
            // Its buttons sit on the UI layer, where a click's ray finds them.
            GameObject window = Blank.View("GamePauseWindow", 3, typeof(GamePausePop));
            foreach (GameObject button in window.GetComponent<GetCommponent>().defaultGameObject) button.layer = LayerMask.NameToLayer("UILayer");
            return window;
        }
        // The revive windows are found by their tags when a bought life closes them.
        if (path == "Prefab/Game/BuyLifeRestart")
        {
            return Tagged(Blank.View("BuyLifeRestart", 4, typeof(BuyLifeRestartView)), "BuyLifeRestart");
        }
        if (path == "Prefab/Game/DiamondIsNotEnoughToBuyLife")
        {
            return Tagged(Blank.View("DiamondIsNotEnoughToBuyLife", 3, typeof(DiamondIsNotEnoughToBuyLife)), "DiamondIsNotEnough");
        }
        return null;
    }

    static GameObject Tagged(GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }
}
