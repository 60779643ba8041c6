using System.IO;
using UnityEngine;
using static Scenes;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new, empty engine for each test, with the example's build settings and its own save folder.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Install();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "rail-shooter-tests", System.Guid.NewGuid().ToString());
    }

    /// <summary>A component whose fields are set before its Awake and OnEnable, as a scene's are.</summary>
    protected static T Build<T>(string name, System.Action<T> set, float x = 0f, float z = 0f) where T : Component
    {
        GameObject g = Make(name, x, 0f, z);
        g.SetActive(false);
        T c = g.AddComponent<T>();
        set(c);
        g.SetActive(true);
        return c;
    }

    protected static Camera MainCamera()
    {
        GameObject g = Make("Main Camera", tag: "MainCamera");
        g.AddComponent<AudioSource>();
        g.AddComponent<BoxCollider>();
        return g.AddComponent<Camera>();
    }

    /// <summary>The managers a kill reports to, with one node that needs this many kills.</summary>
    protected static Node Managers(int requiredKills)
    {
        Node node = Make("Node", z: -50f).AddComponent<Node>();
        node.properties._requiredKills = requiredKills;
        GameObject g = Make("Managers");
        g.AddComponent<InGameUI>();
        g.AddComponent<StatsManager>();
        g.AddComponent<SoundManager>();
        g.AddComponent<NodeManager>().nodes = new[] { node };
        return node;
    }

    /// <summary>A main camera that shoots: Controls with one weapon, a reticle and a UI camera.</summary>
    protected static Controls Gun(string weaponName = "Weapon_Colt")
    {
        Camera cam = MainCamera();
        Weapon weapon = Make(weaponName).AddComponent<Weapon>();
        weapon.stats = new WeaponStats { _damage = 50f, _fireRate = 10f, _startingRounds = 6, _startingClips = 1 };
        weapon.aSource = Make("Gun sounds").AddComponent<AudioSource>();
        Controls controls = cam.gameObject.AddComponent<Controls>();
        controls._currentWeapon = weapon;
        controls.aSource = weapon.aSource;
        controls.reticle = Make("Reticle");
        controls.UICam = Make("UI Camera", 100f, 0f, -20f).AddComponent<Camera>();
        return controls;
    }

    protected static GameObject Target(string name, string tag, float x, float z = 5f)
    {
        GameObject g = Make(name, x, 0f, z, tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    protected static void StartAchievements()
    {
        GameObject g = Make("Achievements");
        g.AddComponent<AcheivmentsSerializer>();
        g.AddComponent<AcheivementsManager>();
        Engine.Step();
    }
}
