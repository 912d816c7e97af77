// The host's part for the run: the Loading and TestGame scenes and the run's prefabs (the car, land
// pieces, pickups, props, pets), with the objects, tags, layers and children the run's scripts look up,
// as the engine would create them from the scene and prefab files. Sprites are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Pickup prefab (Prefab/Cellect/...) -> its tag and cellect.xml id, as the prefabs hold them.</summary>
    static readonly Dictionary<string, KeyValuePair<string, int>> Cellects = new Dictionary<string, KeyValuePair<string, int>>
    {
        { "CommonCorn", new KeyValuePair<string, int>("CommonCorn", 30001) },
        { "ColorCorn", new KeyValuePair<string, int>("ColorCorn", 30002) },
        { "Apple", new KeyValuePair<string, int>("Apple", 30003) },
        { "Banana", new KeyValuePair<string, int>("Banana", 30004) },
        { "CornHeap", new KeyValuePair<string, int>("CornHeaps", 30005) },
        { "Watermelon", new KeyValuePair<string, int>("Watermelon", 30006) },
        { "FlyStar", new KeyValuePair<string, int>("FlyStar", 30007) },
    };

    static void SceneLoading()
    {
        Blank.View("Loading", 1, typeof(Loading));
    }

    /// <summary>
    /// The run: game control, camera (which spawns the car from Prefab/Car/RunCar), background,
    /// road and item pool, and the run's UI under "UIRoot" (pause, charge button, buffs, props).
    /// </summary>
    static void SceneTestGame()
    {
        // The camera comes first: its Awake spawns the car, whose Start sets the skills the other
        // scripts read in theirs.
        Part("GameTimeManage", null, 0, null, typeof(GameTimeManage));
        GameObject camera = Part("Main Camera", null, 4, "MainCamera");
        camera.AddComponent<Camera>();
        camera.GetComponent<GetCommponent>().defaultIntVale = new[] { 5, 15 };
        Part("Skill", camera.transform, 0, null);
        camera.AddComponent<CameraFollowCar>();
        var ui = new GameObject("UIRoot");
        ui.tag = "Root";
        new GameObject("Table", typeof(UITable)).transform.parent = ui.transform;
        Holder(ui, 5);
        ui.AddComponent<GamePause>();
        Part("SkillNames", ui.transform, 3, null, typeof(SkillAnim));
        GameObject btnAcc = Part("BtnAcc", ui.transform, 6, "BtnAcc", typeof(BtcAcc));
        Holder(btnAcc.GetComponent<GetCommponent>().defaultGameObject[5], 5).gameObject.AddComponent<GameTipUI>();
        Part("PauseBtn", ui.transform, 0, "PauseBtn");
        Part("CarJump", ui.transform, 1, "CarJump");
        GameObject extra = Part("ExtraProp", ui.transform, 0, "ExtraProp");
        GameObject panel = Part("Panel", extra.transform, 0, null);
        Holder(extra, 0).defaultGameObject = new[] { Part("Label", panel.transform, 0, null), Part("Icon", panel.transform, 0, null) };
        extra.AddComponent<ExtraProp>();
        GameObject buffs = Part("ShowBuff", ui.transform, 1, "ShowBuff", typeof(ShowBuffRoot));
        buffs.GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<UITable>();
        foreach (string buff in new[] { "StartGameFly", "DeathFly", "Protect", "SuperFly", "FinialFly", "AnotherPlayer" })
        {
            Part(buff, buffs.GetComponent<GetCommponent>().defaultGameObject[0].transform, 0, null);
        }
        Part("AwardTimeLine", ui.transform, 2, "AwardTimeLine", typeof(AwardTimeLine));
        Part("ClickBtnToCarFly", ui.transform, 10, null, typeof(ClickBtnToCarFly));
        Part("GameUIRoot", ui.transform, 0, "GameUIRoot");

        Part("GameControl", null, 0, null, typeof(GameController));
        Part("SmokePosition", null, 0, "SmokePosition");
        Part("DropMonsterPosition", null, 0, "DropMonsterPosition");
        Part("AwardLevel", null, 0, "AwardLevel");
        Part("SuperSun", null, 2, null, typeof(SuperSun));
        GameObject background = Part("BackgroundCamera", null, 3, "BackgroundCamera", typeof(BgController));
        GameObject scroll = Part("ScrollBackground", background.transform, 0, null);
        foreach (string layer in new[] { "Background1", "Background2", "Midground1", "Midground2", "Foreground1", "Foreground2" })
        {
            GameObject go = Part(layer, scroll.transform, 0, null);
            go.GetComponent<GetCommponent>().defaultFloatVale = new[] { 1f };
            go.AddComponent(layer.StartsWith("Back") ? typeof(ScrollBg) : layer.StartsWith("Mid") ? typeof(ScrollMg) : typeof(ScrollFg));
        }
        GameObject pool = Part("ItemPool", null, 1, null);
        pool.GetComponent<GetCommponent>().defaultGameObject[0].SetActive(false);
        pool.AddComponent<ItemPool>();
        GameObject road = Part("Road", null, 6, "NewLand", typeof(Road));
        road.GetComponent<GetCommponent>().defaultGameObject[0].layer = LayerMask.NameToLayer("Land");

    }

    /// <summary>The run's prefabs that are more than a script on blank widgets.</summary>
    static GameObject PrefabOfRun(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (path == "Prefab/Car/RunCar") return RunCar();
        if (path == "Prefab/ExtraProp/ExtraProp")
        {
            GameObject prop = Part(name, null, 1, null, typeof(AwardPropInGame));
            prop.layer = LayerMask.NameToLayer("Prop");
            return prop;
        }
        int pet;
        if (path.StartsWith("Prefab/Pets/") && int.TryParse(name, out pet) && pet > 0) return Part(name, null, 3, null, typeof(Pet));
        if (path.StartsWith("Prefab/Land/") && !path.Contains("/AwardLevel/"))
        {
            return Part(name, null, 1, null, typeof(Land));
        }
        KeyValuePair<string, int> cellect;
        if (path.StartsWith("Prefab/Cellect/") && Cellects.TryGetValue(name, out cellect))
        {
            GameObject goods = Part(name, null, 0, cellect.Key);
            goods.GetComponent<GetCommponent>().defaultIntVale = new[] { cellect.Value };
            goods.AddComponent<CellectGoods>();
            if (name == "CornHeap") goods.AddComponent<CornHeap>();
            return goods;
        }
        return null;
    }

    /// <summary>
    /// The player's car: CarControlor's 31 parts in its GetCommponent order (wheels with their
    /// tyres and colliders, lights, the fly-speed part, the corn attractor, sprites, the
    /// collectors), three wheel joints, and the pet marker.
    /// </summary>
    static GameObject RunCar()
    {
        GameObject car = Part("RunCar", null, 31, "Player");
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<WheelJoint2D>();
        GameObject[] parts = car.GetComponent<GetCommponent>().defaultGameObject;
        parts[0].AddComponent<CarWheelF>();
        parts[1].AddComponent<CarWheelB>();
        Part("Tire02", parts[0].transform, 0, null);
        Part("Tire02", parts[1].transform, 0, null);
        Holder(parts[5], 3).gameObject.AddComponent<FlyCarSpeed>();
        GameObject[] fly = parts[5].GetComponent<GetCommponent>().defaultGameObject;
        fly[1].AddComponent<InitSmokePosition>();
        fly[2].AddComponent<Straw>();
        parts[7].name = "AttractCorn";
        parts[19].name = "StopEatCornCollider";
        Holder(parts[19], 7).gameObject.AddComponent<StopEatCornCollider>();
        parts[19].GetComponent<GetCommponent>().defaultGameObject[4].AddComponent<Straw>();
        Holder(parts[21], 2).gameObject.AddComponent<Magnet>();
        parts[21].name = "Magnet";
        parts[21].SetActive(false);
        parts[21].GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<Straw>();
        parts[21].GetComponent<GetCommponent>().defaultGameObject[1].AddComponent<InitSmokePosition>();
        parts[22].name = "CellectObject";
        Holder(parts[22], 1).gameObject.AddComponent<CellectGoodsByCar>();
        parts[22].GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<InitSmokePosition>();
        GameObject midWheel = Part("MidWheel", car.transform, 0, null);
        parts[29].transform.parent = midWheel.transform;
        Part("PetPosition", car.transform, 0, null, typeof(PetPosition));
        car.AddComponent<CarControlor>();
        return car;
    }

    /// <summary>
    /// A blank object with what a run object or widget is looked up for (sprite, animator, audio,
    /// 2D body and colliders, widget scripts, no layout), a GetCommponent holding `children` such
    /// objects, the tag, and the scripts.
    /// </summary>
    static GameObject Part(string name, Transform parent, int children, string tag, params Type[] scripts)
    {
        GameObject go = new GameObject(name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D),
            typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(PolygonCollider2D), typeof(BoxCollider), typeof(UISprite),
            typeof(UILabel), typeof(UITexture), typeof(UISlider), typeof(UIButton), typeof(UIEventListener));
        go.AddComponent<TweenPosition>().enabled = false;
        go.AddComponent<TweenAlpha>().enabled = false;
        if (parent != null) go.transform.parent = parent;
        Holder(go, children);
        if (tag != null) go.tag = tag;
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    /// <summary>The object's GetCommponent, holding `children` new blank parts under it.</summary>
    static GetCommponent Holder(GameObject go, int children)
    {
        GetCommponent holder = go.GetComponent<GetCommponent>() ?? go.AddComponent<GetCommponent>();
        holder.defaultGameObject = new GameObject[children];
        for (int i = 0; i < children; i++)
        {
            holder.defaultGameObject[i] = Part(go.name + "_" + i, go.transform, 0, null);
        }
        return holder;
    }
}
