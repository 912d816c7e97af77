// The host's part for the run: the Loading and TestGame scenes and the run's prefabs (the car, land
// pieces, pickups, enemies and obstacles, props, pets), with the objects, tags, layers and children the
// run's scripts look up, as the engine would create them from the scene and prefab files. Sprites are
// blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Pickup prefab (Prefab/Cellect/...) -> its tag and cellect.xml id, as the prefabs hold them.</summary>
    static readonly Dictionary<string, KeyValuePair<string, int>> RunCellects = new Dictionary<string, KeyValuePair<string, int>>
    {
        { "CommonCorn", new KeyValuePair<string, int>("CommonCorn", 30001) },
        { "ColorCorn", new KeyValuePair<string, int>("ColorCorn", 30002) },
        { "Apple", new KeyValuePair<string, int>("Apple", 30003) },
        { "Banana", new KeyValuePair<string, int>("Banana", 30004) },
        { "CornHeap", new KeyValuePair<string, int>("CornHeaps", 30005) },
        { "Watermelon", new KeyValuePair<string, int>("Watermelon", 30006) },
        { "FlyStar", new KeyValuePair<string, int>("FlyStar", 30007) },
    };

    /// <summary>
    /// Enemy and obstacle prefabs the maps name (Prefab/GameMonster/Enenmy/..., .../Obstacle/...) -> the
    /// tag the car's colliders and the guide read, the script, and its enemy.xml or obstacle.xml id.
    /// </summary>
    static readonly Dictionary<string, Tuple<string, Type, int>> RunFoes = new Dictionary<string, Tuple<string, Type, int>>
    {
        { "FlyChicken", Tuple.Create("DeathEnemy", typeof(CommonEnemy), 70001) },
        { "LeiYun", Tuple.Create("DeathObstacle", typeof(TouchDeathObstacle), 60003) },
        { "BabyPig", Tuple.Create("CallBoss", typeof(CallBossObstacle), 60002) },
    };

    static void SceneLoading()
    {
        Blank.View("Loading", 1, typeof(Loading));
    }

    /// <summary>
    /// The run: game control, camera (which spawns the car from Prefab/Car/RunCar, and holds the guide's
    /// trigger), background, road and item pool, the pig boss, and the run's UI under "UIRoot" (pause,
    /// charge button, buffs, props, the bonus-level bar and the score and distance labels).
    /// </summary>
    static void SceneTestGame()
    {
        // The camera comes first: its Awake spawns the car, whose Start sets the skills the other
        // scripts read in theirs.
        RunPart("GameTimeManage", null, 0, null, typeof(GameTimeManage));
        GameObject camera = RunPart("Main Camera", null, 4, "MainCamera");
        camera.AddComponent<Camera>();
        camera.GetComponent<GetCommponent>().defaultIntVale = new[] { 5, 15 };
        RunPart("Skill", camera.transform, 0, null);
        // The guide's trigger at the screen's right edge: what enters it shows its first-meeting tip.
        RunPart("GameGuide", camera.transform, 0, null, typeof(GameGuide)).transform.localPosition = new Vector3(7, 0, 0);
        camera.AddComponent<CameraFollowCar>();
        var ui = new GameObject("UIRoot");
        ui.tag = "Root";
        new GameObject("Table", typeof(UITable)).transform.parent = ui.transform;
        RunHolder(ui, 5);
        ui.AddComponent<GamePause>();
        RunPart("SkillNames", ui.transform, 3, null, typeof(SkillAnim));
        GameObject btnAcc = RunPart("BtnAcc", ui.transform, 6, "BtnAcc", typeof(BtcAcc));
        RunHolder(btnAcc.GetComponent<GetCommponent>().defaultGameObject[5], 5).gameObject.AddComponent<GameTipUI>();
        RunPart("PauseBtn", ui.transform, 0, "PauseBtn");
        RunPart("CarJump", ui.transform, 1, "CarJump");
        GameObject extra = RunPart("ExtraProp", ui.transform, 0, "ExtraProp");
        GameObject panel = RunPart("Panel", extra.transform, 0, null);
        RunHolder(extra, 0).defaultGameObject = new[] { RunPart("Label", panel.transform, 0, null), RunPart("Icon", panel.transform, 0, null) };
        extra.AddComponent<ExtraProp>();
        GameObject buffs = RunPart("ShowBuff", ui.transform, 1, "ShowBuff", typeof(ShowBuffRoot));
        buffs.GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<UITable>();
        foreach (string buff in new[] { "StartGameFly", "DeathFly", "Protect", "SuperFly", "FinialFly", "AnotherPlayer" })
        {
            RunPart(buff, buffs.GetComponent<GetCommponent>().defaultGameObject[0].transform, 0, null);
        }
        RunPart("AwardTimeLine", ui.transform, 2, "AwardTimeLine", typeof(AwardTimeLine));
        RunPart("TopMenuLabel", ui.transform, 3, null, typeof(TopMenuLabel));
        RunPart("ClickBtnToCarFly", ui.transform, 10, null, typeof(ClickBtnToCarFly));
        RunPart("GameUIRoot", ui.transform, 0, "GameUIRoot");

        RunPart("GameControl", null, 0, null, typeof(GameController));
        RunPart("SmokePosition", null, 0, "SmokePosition");
        RunPart("DropMonsterPosition", null, 0, "DropMonsterPosition");
        RunPart("AwardLevel", null, 0, "AwardLevel");
        RunPart("SuperSun", null, 2, null, typeof(SuperSun));
        GameObject background = RunPart("BackgroundCamera", null, 3, "BackgroundCamera", typeof(BgController));
        GameObject scroll = RunPart("ScrollBackground", background.transform, 0, null);
        foreach (string layer in new[] { "Background1", "Background2", "Midground1", "Midground2", "Foreground1", "Foreground2" })
        {
            GameObject go = RunPart(layer, scroll.transform, 0, null);
            go.GetComponent<GetCommponent>().defaultFloatVale = new[] { 1f };
            go.AddComponent(layer.StartsWith("Back") ? typeof(ScrollBg) : layer.StartsWith("Mid") ? typeof(ScrollMg) : typeof(ScrollFg));
        }
        GameObject pool = RunPart("ItemPool", null, 1, null);
        pool.GetComponent<GetCommponent>().defaultGameObject[0].SetActive(false);
        pool.AddComponent<ItemPool>();
        GameObject road = RunPart("Road", null, 6, "NewLand", typeof(Road));
        road.GetComponent<GetCommponent>().defaultGameObject[0].layer = LayerMask.NameToLayer("Land");
        // The pig boss waits off screen behind the start until a piglet's call shows it.
        RunPart("PigBoss", null, 3, "PigBoss", typeof(PigBoss)).transform.position = new Vector3(-10, 0, 10);
    }

    /// <summary>The run's prefabs that are more than a script on blank widgets.</summary>
    static GameObject PrefabOfRun(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (path == "Prefab/Car/RunCar") return RunCar();
        if (path == "Prefab/ExtraProp/ExtraProp")
        {
            GameObject prop = RunPart(name, null, 1, null, typeof(AwardPropInGame));
            prop.layer = LayerMask.NameToLayer("Prop");
            return prop;
        }
        int pet;
        if (path.StartsWith("Prefab/Pets/") && int.TryParse(name, out pet) && pet > 0) return RunPart(name, null, 3, null, typeof(Pet));
        if (path.StartsWith("Prefab/Land/") && !path.Contains("/AwardLevel/"))
        {
            // A land piece with its end marker; cliff pieces hold their own script.
            Type land = typeof(Land).Assembly.GetType(name);
            return RunPart(name, null, 1, null, land != null && typeof(MonoBehaviour).IsAssignableFrom(land) ? land : typeof(Land));
        }
        KeyValuePair<string, int> cellect;
        if (path.StartsWith("Prefab/Cellect/") && RunCellects.TryGetValue(name, out cellect))
        {
            GameObject goods = RunPart(name, null, 0, cellect.Key);
            goods.GetComponent<GetCommponent>().defaultIntVale = new[] { cellect.Value };
            goods.AddComponent<CellectGoods>();
            if (name == "CornHeap") goods.AddComponent<CornHeap>();
            return goods;
        }
        Tuple<string, Type, int> foe;
        if (path.StartsWith("Prefab/GameMonster/") && RunFoes.TryGetValue(name, out foe))
        {
            GameObject go = RunPart(name, null, 0, foe.Item1);
            go.GetComponent<GetCommponent>().defaultIntVale = new[] { foe.Item3 };
            go.AddComponent(foe.Item2);
            return go;
        }
        return null;
    }

    /// <summary>
    /// The player's car: CarControlor's 31 parts in its GetCommponent order (wheels with their
    /// tyres and colliders, lights, the fly-speed part, the corn attractor, the collider that
    /// presses enemies, sprites, the collectors), three wheel joints, the pet marker, the body
    /// collider that takes the hits, the bonus level's trigger and the mid-scene sensor.
    /// </summary>
    static GameObject RunCar()
    {
        GameObject car = RunPart("RunCar", null, 31, "Player");
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<WheelJoint2D>();
        GameObject[] parts = car.GetComponent<GetCommponent>().defaultGameObject;
        parts[0].AddComponent<CarWheelF>();
        parts[1].AddComponent<CarWheelB>();
        RunPart("Tire02", parts[0].transform, 0, null);
        RunPart("Tire02", parts[1].transform, 0, null);
        RunHolder(parts[5], 3).gameObject.AddComponent<FlyCarSpeed>();
        GameObject[] fly = parts[5].GetComponent<GetCommponent>().defaultGameObject;
        fly[1].AddComponent<InitSmokePosition>();
        fly[2].AddComponent<Straw>();
        parts[7].name = "AttractCorn";
        RunHolder(parts[15], 1).gameObject.AddComponent<ChessCollider>();
        parts[19].name = "StopEatCornCollider";
        RunHolder(parts[19], 7).gameObject.AddComponent<StopEatCornCollider>();
        parts[19].GetComponent<GetCommponent>().defaultGameObject[4].AddComponent<Straw>();
        RunHolder(parts[21], 2).gameObject.AddComponent<Magnet>();
        parts[21].name = "Magnet";
        parts[21].SetActive(false);
        parts[21].GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<Straw>();
        parts[21].GetComponent<GetCommponent>().defaultGameObject[1].AddComponent<InitSmokePosition>();
        parts[22].name = "CellectObject";
        RunHolder(parts[22], 1).gameObject.AddComponent<CellectGoodsByCar>();
        parts[22].GetComponent<GetCommponent>().defaultGameObject[0].AddComponent<InitSmokePosition>();
        GameObject midWheel = RunPart("MidWheel", car.transform, 0, null);
        parts[29].transform.parent = midWheel.transform;
        RunPart("PetPosition", car.transform, 0, null, typeof(PetPosition));
        RunPart("Body", car.transform, 4, "BodyCollider", typeof(BodyCollider));
        RunPart("AwardLevelTrigger", car.transform, 0, "AwardLevelTrigger");
        RunPart("MidScene", car.transform, 0, null, typeof(TouchMidScene), typeof(ChangeBg));
        car.AddComponent<CarControlor>();
        return car;
    }

    /// <summary>
    /// A blank object with what a run object or widget is looked up for (sprite, animator, audio,
    /// 2D body and colliders, widget scripts, no layout), a GetCommponent holding `children` such
    /// objects, the tag, and the scripts.
    /// </summary>
    static GameObject RunPart(string name, Transform parent, int children, string tag, params Type[] scripts)
    {
        GameObject go = new GameObject(name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D),
            typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(PolygonCollider2D), typeof(BoxCollider), typeof(UISprite),
            typeof(UILabel), typeof(UITexture), typeof(UISlider), typeof(UIButton), typeof(UIEventListener));
        go.AddComponent<TweenPosition>().enabled = false;
        go.AddComponent<TweenAlpha>().enabled = false;
        if (parent != null) go.transform.parent = parent;
        RunHolder(go, children);
        if (tag != null) go.tag = tag;
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    /// <summary>The object's GetCommponent, holding `children` new blank parts under it.</summary>
    static GetCommponent RunHolder(GameObject go, int children)
    {
        GetCommponent holder = go.GetComponent<GetCommponent>() ?? go.AddComponent<GetCommponent>();
        holder.defaultGameObject = new GameObject[children];
        for (int i = 0; i < children; i++)
        {
            holder.defaultGameObject[i] = RunPart(go.name + "_" + i, go.transform, 0, null);
        }
        return holder;
    }
}
