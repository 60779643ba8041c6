// The start: does the engine's part for one short session. It builds the main menu and the Front_Yard
// level as their scenes would, then steps frames with a few taps: enter the level, ride the path
// into its node, shoot the wave, reach the end trigger and go back to the menu.
using SWS;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Engine.levels = new[] { "Menu_Main", "Front_Yard", "House", "Forrest", "Farm", "Gas_Station", "Loading" };
        Engine.buildLevel = i => { if (i == 0) BuildMenu(); else BuildLevel(); };
        Application.LoadLevel(0);
        Engine.Step(2);

        Tap(Vector3.zero);  // the Front_Yard button, straight ahead of the menu camera
        Engine.Step();
        splineMove ride = Camera.main.GetComponent<splineMove>();
        // The host's waypoint event: the camera stops at the node's waypoint.
        while (ride.currentPoint < 1) Engine.Step();
        ride.Pause();
        for (int shots = 0; shots < 20 && Object.FindObjectOfType<Enemy>() != null; shots++)
        {
            Tap(Object.FindObjectOfType<Enemy>().transform.position - Camera.main.transform.position);
            Engine.Step(15);
        }
        while (ride.tween != null) Engine.Step();
        Engine.Step();

        System.Console.WriteLine("Score: " + InGameUI.instance.GetPoints());
        for (int i = 0; i < 5; i++) System.Console.WriteLine("High score " + (i + 1) + ": " + PlayerPrefs.GetInt(i + "HScore"));
        System.Console.WriteLine("House unlocked: " + (PlayerPrefs.GetInt("House Unlocked") == 1));

        Tap(Vector3.zero);  // the end screen's Menu button
        Engine.Step(2);
        System.Console.WriteLine("Back at " + Application.loadedLevelName + ", House button enabled: " + Unlocklevel.instance.HouseButton.enabled);
    }

    /// <summary>A touch that begins and ends on the point this far from the main camera, across and up.</summary>
    static void Tap(Vector3 offset)
    {
        float pixels = Screen.height / (2f * Camera.main.orthographicSize);
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.touches = new[] { new Touch(Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, phase) };
            Engine.Step();
        }
    }

    static GameObject Make(string name, float z, string tag = "Untagged", float x = 0f)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, 0f, z);
        return g;
    }

    static SButton Button(string name, Level level, float x, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = Make(name, parent == null ? 5f : parent.position.z + 3f, tag, x);
        g.transform.parent = parent;
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name + "_locked" };
        SButton button = g.AddComponent<SButton>();
        button._myFunction = Button_Func.LOAD_LEVEL;
        button._targetLevel = level;
        return button;
    }

    static void BuildMenu()
    {
        GameObject cam = Make("Main Camera", 0f, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>().Play();
        cam.AddComponent<InputHandler>();
        Unlocklevel unlock = Make("Unlocklevel", 0f).AddComponent<Unlocklevel>();
        unlock.hON = new Sprite { name = "house_on" };
        Make("SoundManager", 0f).AddComponent<SoundManager>();
        GameObject achievements = Make("Achievements", 0f);
        achievements.AddComponent<AcheivmentsSerializer>();
        achievements.AddComponent<AcheivementsManager>();
        foreach (string tag in new[] { "spooky", "forrest", "ghost" }) Make(tag, -5f, tag);
        Button("Front_Yard", Level.FRONT_YARD, 0f);
        Button("House", Level.HOUSE, 2f, "level2");
        Button("Forrest", Level.FORREST, 4f, "level3");
        Button("Gas_Station", Level.GAS_STATION, 6f, "level4");
        Make("Menu", 0f).AddComponent<loadstuff>();
    }

    static void BuildLevel()
    {
        GameObject path = Make("Path1", 0f);
        path.AddComponent<PathManager>();
        for (int i = 0; i < 4; i++) Make("Waypoint " + i, i * 10f).transform.parent = path.transform;

        GameObject cam = Make("Main Camera", 0f, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<BoxCollider>();
        cam.AddComponent<InputHandler>();
        cam.AddComponent<splineMove>().pathContainer = path.GetComponent<PathManager>();
        Weapon colt = Make("Weapon_Colt", 0f).AddComponent<Weapon>();
        colt.stats = new WeaponStats { _damage = 50f, _fireRate = 4f, _startingRounds = 6, _startingClips = 2 };
        colt.aSource = cam.AddComponent<AudioSource>();
        Controls controls = cam.AddComponent<Controls>();
        controls._currentWeapon = colt;
        controls.aSource = colt.aSource;
        controls.reticle = Make("Reticle", 0f);
        controls.UICam = Make("UI Camera", -20f).AddComponent<Camera>();

        Node node = Make("Node1", 10f).AddComponent<Node>();
        node.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
        node.properties._requiredKills = 2;
        node.properties.lookTarget = Make("LookTarget", 20f).transform;
        SpawnNode spawn = Make("SpawnNode", 18f).AddComponent<SpawnNode>();
        spawn.transform.parent = node.transform;
        spawn.area = 2f;
        spawn._spawnShape = Spawn_Shape.SQUARE;

        GameObject zombie = GameObject.Prefab("Zombie");
        zombie.tag = "Enemy";
        zombie.AddComponent<BoxCollider>();
        zombie.AddComponent<Enemy>();
        GameObject pools = Make("Pools", 0f);
        pools.SetActive(false);
        pools.AddComponent<PoolManager>().objectsToPool = new[] { new ObjectToPool { obj = zombie, parameters = new PoolParams { pooledAmount = 2, _nodeNumber = 1 } } };
        pools.SetActive(true);

        GameObject managers = Make("Managers", 0f);
        managers.AddComponent<InGameUI>();
        managers.AddComponent<StatsManager>();
        managers.AddComponent<SoundManager>();
        managers.AddComponent<GameManager>();
        managers.AddComponent<SpawnManager>();
        managers.AddComponent<NodeManager>().nodes = new[] { node };

        GameObject endScreen = Make("EndScreen", 30f);
        endScreen.AddComponent<EndLevelUi>();
        Button("Menu", Level.MENU, 0f, "Untagged", endScreen.transform);
        endScreen.SetActive(false);
        Make("End", 30f).AddComponent<ActivateEndLevel>().endLevel = endScreen;
    }
}
