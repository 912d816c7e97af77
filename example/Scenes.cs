// The host's part: what the engine would create from the scene and prefab files on the start chain.
// Scenes hold the scripts the code implies for them; prefabs are answered through Host.PrefabFactory.
// What is off this chain stays a blank placeholder (the engine stand-in gives one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scenes entered, in order.</summary>
    public static readonly List<string> Entered = new List<string>();

    /// <summary>
    /// Points the engine at the data folder and a fresh persistent folder (which keeps PlayerPrefs,
    /// as the device does), the URL hosts and the socket at the server stand-in on this machine,
    /// and answers scene loads and prefab loads.
    /// </summary>
    public static void Install(string dataDir, string persistentDir, int tcpPort, int httpPort)
    {
        Host.StreamingAssetsPath = Path.Combine(dataDir, "StreamingAssets");
        Host.PersistentDataPath = persistentDir;
        Directory.CreateDirectory(persistentDir);
        Host.PlayerPrefsFile = Path.Combine(persistentDir, "PlayerPrefs.txt");
        foreach (string host in new[] { "res.example", "login.example", "pay.example", "trade.example" })
        {
            Host.UrlHostMap[host] = "127.0.0.1:" + httpPort;
        }
        CoreConstant.IP = "127.0.0.1";
        CoreConstant.PORT = tcpPort;
        Host.SceneLoaded = Build;
        Host.PrefabFactory = Prefab;
        Host.AndroidCall += DevicePay;
    }

    /// <summary>The boot scene: its one object holds ChinaMobileLogin.</summary>
    public static void Boot()
    {
        Entered.Add("Boot");
        Host.Build(() => new GameObject("ChinaMobileLogin").AddComponent<ChinaMobileLogin>());
    }

    // Each scene's contents come from a method named "Scene" + the scene's name (in this file or
    // in another part of this class), so each area of the game keeps its scenes beside its prefabs.
    static void Build(string scene)
    {
        Entered.Add(scene);
        UiRoot();
        MethodInfo build = typeof(Scenes).GetMethod("Scene" + scene, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        if (build != null)
        {
            build.Invoke(null, null);
        }
    }

    static void SceneLoadResources()
    {
        LoadResources();
    }

    // Login, LoginStart and Main hold the game timer the quit dialog (Back) pauses, as TestGame does.
    static void SceneLogin()
    {
        Blank.View("LoginView", 5, typeof(LoginView));
        new GameObject("GameTimeManage").AddComponent<GameTimeManage>();
    }

    static void SceneLoginStart()
    {
        Blank.View("GetMainView", 1, typeof(GetMainView));
        new GameObject("GameTimeManage").AddComponent<GameTimeManage>();
    }

    /// <summary>Every scene's NGUI root, with the UI camera under it where pop-ups are placed.</summary>
    public static GameObject UiRoot()
    {
        var root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        var camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        return root;
    }

    // ResourcesUpdate with the version check, and the object it activates once the code bundle is
    // loaded: the scripts there are added by class name from the loaded code, as the prefab does.
    static void LoadResources()
    {
        var update = new GameObject("ResourcesUpdate");
        var child = Blank.Widget("child", update.transform);
        var root = Blank.Widget("root", update.transform);
        child.SetActive(false);
        root.SetActive(false);
        var parseBaseXml = Blank.Holder("parseBaseXml", new[]
        {
            "AudioMngr", "ChangeScene", "CommonMesgTips", "ParseXMLManager", "PublicGameObject",
            "SDKPlatformFactory", "SDKPlatformShare", "PlatformLogin", "HttpLogin", "ValidateManage",
            "GoLoginScene",
        }, 9);
        // Under the kept object: PublicGameObject places its prompts beside itself, under its parent.
        parseBaseXml.transform.parent = update.transform;
        parseBaseXml.SetActive(false);
        update.AddComponent<ParseVersion>();
        var manager = update.AddComponent<LocalResourceManager>();
        manager.Child = child;
        manager.Root = root;
        manager.parseBaseXml = parseBaseXml;
        var resources = update.AddComponent<ResourcesUpdate>();
        resources.child = child;
        resources.root = root;
    }

    /// <summary>Prefabs of the start chain whose script is not named after the prefab.</summary>
    static Type[] PrefabsOfLogin(string path)
    {
        switch (path)
        {
            case "Prefab/RandomName/NameDialoge": return new[] { typeof(NameDialogeLayout), typeof(LoginRandomNameView) };
        }
        return null;
    }

    /// <summary>
    /// A prefab: the object a "PrefabOf..." method of this class builds whole for its path, else
    /// the scripts a "PrefabsOf..." method names for it, else the game's script named like the
    /// prefab, or like it with "View" (as ".../SignIn" holds SignInView), on a view with blank
    /// widgets; a sound under Audio/ is its clip; null for other art, which the engine stand-in
    /// answers with a blank placeholder.
    /// </summary>
    public static UnityEngine.Object Prefab(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (path.StartsWith("Audio/")) return new AudioClip { name = name };
        Type[] scripts = null;
        foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        {
            GameObject built = m.Name.StartsWith("PrefabOf") ? (GameObject)m.Invoke(null, new object[] { path }) : null;
            if (built != null) return built;
        }
        foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        {
            if (scripts == null && m.Name.StartsWith("PrefabsOf"))
            {
                scripts = (Type[])m.Invoke(null, new object[] { path });
            }
        }
        if (scripts == null)
        {
            Type t = typeof(GetCommponent).Assembly.GetType(name) ?? typeof(GetCommponent).Assembly.GetType(name + "View");
            if (t == null || !typeof(MonoBehaviour).IsAssignableFrom(t)) return null;
            scripts = new[] { t };
        }
        return Blank.View(name, 41, scripts);
    }
}

/// <summary>
/// Layout of Prefab/RandomName/NameDialoge: the input (slot 1) writes what is typed into its label,
/// the name label (slot 3) that LoginRandomNameView reads. Runs before the view's Awake.
/// </summary>
public class NameDialogeLayout : MonoBehaviour
{
    void Awake()
    {
        GameObject[] slots = GetComponent<GetCommponent>().defaultGameObject;
        slots[1].GetComponent<UIInput>().label = slots[3].GetComponent<UILabel>();
    }
}
