/*
 * Scene switcher reached through a static instance set in Awake; Next unloads unused assets and
 * forces garbage collection before loading the named scene.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

    private static ChangeScene instance;

    void Awake()
    {
        instance = this;
    }

    public static ChangeScene GetInstance()
    {
        return instance;
    }

    public void Next(string sceneName)
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Application.LoadLevel(sceneName);
    }
}
