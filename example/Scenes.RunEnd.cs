// The host's part for the end of a run: the GameOver scene and the prefabs of pause, revive, give-up
// and the in-run pieces whose script is not named after the prefab.
using System;

public static partial class Scenes
{
    static void SceneGameOver()
    {
        Blank.View("FinishGameView", 15, typeof(FinishGameView));
    }

    static Type[] PrefabsOfRunEnd(string path)
    {
        switch (path)
        {
            case "Prefab/Game/GamePauseWindow": return new[] { typeof(GamePausePop) };
        }
        return null;
    }
}
