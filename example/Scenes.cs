// The engine's part that a Unity build does from its scenes: the build settings and the objects of
// the main menu and of one level, made in code with the game's components. Art is left blank.
// Shared by the example and the tests.
using SWS;
using UnityEngine;

public static class Scenes
{
    public static void Install()
    {
        Engine.levels = new[] { "Menu_Main", "Front_Yard", "House", "Forrest", "Farm", "Gas_Station", "Loading" };
        Engine.buildLevel = i => { if (i == 0) BuildMenu(); else BuildLevel(); };
    }

    /// <summary>A touch that begins and ends on the point this far from the main camera, across and up.</summary>
    public static void Tap(float x, float y = 0f)
    {
        Press(x, y, TouchPhase.Began);
        Press(x, y, TouchPhase.Ended);
    }

    /// <summary>One frame of a touch in this phase on the point this far from the main camera.</summary>
    public static void Press(float x, float y, TouchPhase phase)
    {
        float pixels = Screen.height / (2f * Camera.main.orthographicSize);
        Input.touches = new[] { new Touch(Screen.width / 2f + x * pixels, Screen.height / 2f + y * pixels, phase) };
        Engine.Step();
    }

    /// <summary>A new object at this position, local to its parent if it has one.</summary>
    public static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    public static SButton Button(string name, Button_Func function, Level level, float x, float y, float z, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = Make(name, x, y, z, tag, parent);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name + "_off" };
        SButton button = g.AddComponent<SButton>();
        button._myFunction = function;
        button._targetLevel = level;
        return button;
    }

    static GameObject MainCamera()
    {
        GameObject cam = Make("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>().Play();
        cam.AddComponent<InputHandler>();
        return cam;
    }

    static void BuildMenu()
    {
        MainCamera();
        Unlocklevel unlock = Make("Unlocklevel").AddComponent<Unlocklevel>();
        unlock.hON = new Sprite { name = "house_on" };
        Make("SoundManager").AddComponent<SoundManager>();
        GameObject achievements = Make("Achievements");
        achievements.AddComponent<AcheivmentsSerializer>();
        achievements.AddComponent<AcheivementsManager>();
        foreach (string tag in new[] { "spooky", "forrest", "ghost" }) Make(tag, z: -5f, tag: tag);
        Button("Continue", Button_Func.LOAD_LEVEL, Level.MENU, -2f, 0f, 5f);
        Button("Front_Yard", Button_Func.LOAD_LEVEL, Level.FRONT_YARD, 0f, 0f, 5f);
        Button("House", Button_Func.LOAD_LEVEL, Level.HOUSE, 2f, 0f, 5f, "level2");
        Button("Forrest", Button_Func.LOAD_LEVEL, Level.FORREST, 4f, 0f, 5f, "level3");
        Button("Gas_Station", Button_Func.LOAD_LEVEL, Level.GAS_STATION, 6f, 0f, 5f, "level4");
        Make("Menu").AddComponent<loadstuff>();
    }

    /// <summary>
    /// A path of four waypoints 10 apart along z, a node at the second that needs two kills of the
    /// pooled zombies spawned ahead of it, and the end trigger at the last. The pause button and its
    /// Quit panel, which holds the Menu button, ride with the camera.
    /// </summary>
    static void BuildLevel()
    {
        GameObject path = Make("Path1");
        path.AddComponent<PathManager>();
        for (int i = 0; i < 4; i++) Make("Waypoint " + i, z: i * 10f, parent: path.transform);

        GameObject cam = MainCamera();
        cam.AddComponent<BoxCollider>();
        cam.AddComponent<splineMove>().pathContainer = path.GetComponent<PathManager>();
        Weapon colt = Make("Weapon_Colt").AddComponent<Weapon>();
        colt.stats = new WeaponStats { _damage = 50f, _fireRate = 4f, _startingRounds = 6, _startingClips = 2 };
        colt.aSource = cam.audio;
        Controls controls = cam.AddComponent<Controls>();
        controls._currentWeapon = colt;
        controls.aSource = cam.audio;
        controls.reticle = Make("Reticle");
        controls.UICam = Make("UI Camera", z: -20f).AddComponent<Camera>();
        GameObject quit = Make("Quit", parent: cam.transform);
        Button("Menu", Button_Func.LOAD_LEVEL, Level.MENU, 0f, 0f, 2f, parent: quit.transform);
        quit.SetActive(false);
        Button("Pause", Button_Func.PAUSE, Level.MENU, -4f, 3f, 2f, parent: cam.transform).Quit = quit;

        Node node = Make("Node1", z: 10f).AddComponent<Node>();
        node.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
        node.properties._requiredKills = 2;
        node.properties.lookTarget = Make("LookTarget", z: 20f).transform;
        SpawnNode spawn = Make("SpawnNode", z: 8f, parent: node.transform).AddComponent<SpawnNode>();
        spawn.area = 2f;
        spawn._spawnShape = Spawn_Shape.SQUARE;

        GameObject zombie = GameObject.Prefab("Zombie");
        zombie.tag = "Enemy";
        zombie.AddComponent<BoxCollider>();
        zombie.AddComponent<Enemy>();
        GameObject pools = Make("Pools");
        pools.SetActive(false);
        pools.AddComponent<PoolManager>().objectsToPool = new[] { new ObjectToPool { obj = zombie, parameters = new PoolParams { pooledAmount = 2, _nodeNumber = 1 } } };
        pools.SetActive(true);

        GameObject managers = Make("Managers");
        managers.AddComponent<InGameUI>();
        managers.AddComponent<StatsManager>();
        managers.AddComponent<SoundManager>();
        managers.AddComponent<GameManager>();
        managers.AddComponent<SpawnManager>();
        managers.AddComponent<NodeManager>().nodes = new[] { node };

        GameObject endScreen = Make("EndScreen", z: 30f);
        endScreen.AddComponent<EndLevelUi>();
        Button("Menu", Button_Func.LOAD_LEVEL, Level.MENU, 0f, 0f, 3f, parent: endScreen.transform);
        endScreen.SetActive(false);
        Make("End", z: 30f).AddComponent<ActivateEndLevel>().endLevel = endScreen;
    }
}
