/*
 * Drives the game's menus, pause, save and continue, level end, options and reset code through the
 * test engine and checks the results on components and in PlayerPrefs. Each test sets up its world
 * in one of two ways: it builds objects by hand with the shared GameTest helpers, or it loads a
 * numbered or named level and steps the engine until its scripts have started. Input is fed in
 * through Press, Tap and Click. Engine.Step then advances frames so that updates and tweens run
 * before the asserts.
 */
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>Input routing, menus, pause, save and continue, level end, options and ResetStatics.</summary>
public class FlowTests : GameTest
{
    static AccButton Badge(float x)
    {
        // The badge sits on a collider placed at x, so a touch aimed at that point can hit it.
        AccButton badge = Target("Badge", "Untagged", x).AddComponent<AccButton>();
        badge._text = "Shoot 10 skulls";
        badge._textMesh = badge.gameObject.AddComponent<TextMesh>();
        return badge;
    }

    [Fact]
    public void TapsSendActionAndReleaseThroughBothInputRouters()
    {
        StartAchievements();
        // Two routers are set up, InputHandler on the main camera and CustomInput under a UI
        // camera, so that both badges receive the same touch.
        MainCamera().gameObject.AddComponent<InputHandler>();
        Camera ui = Make("UI Camera", 100f).AddComponent<Camera>();
        Make("Input", parent: ui.transform).AddComponent<CustomInput>();
        AccButton[] badges = { Badge(0f), Badge(100f) };
        // One step lets the new components start before the first touch arrives.
        Engine.Step();
        Press(0f, 0f, TouchPhase.Began);
        Assert.All(badges, b => Assert.Equal("Shoot 10 skulls", b._textMesh.text));
        Press(0f, 0f, TouchPhase.Ended);
        Assert.All(badges, b => Assert.Equal("", b._textMesh.text));
    }

    static Container Page(string name, float markerX, bool shown)
    {
        // The page is inactive while its Container is added, so _offscreenTransform is already set
        // when the Container's Awake and OnEnable run; only then is the requested visibility
        // applied.
        GameObject page = Make(name);
        page.SetActive(false);
        page.AddComponent<Container>()._offscreenTransform = Make(name + " marker", markerX).transform;
        page.SetActive(shown);
        return page.GetComponent<Container>();
    }

    [Fact]
    public void TweenButtonShowsItsTargetPageSlidingInAndHidesItsOwn()
    {
        MainCamera().gameObject.AddComponent<InputHandler>();
        Container main = Page("Main", -20f, true), options = Page("Options", 20f, false);
        SButton button = Make("Options button", z: 5f, parent: main.transform).AddComponent<SButton>();
        button._myFunction = Button_Func.TWEEN_CONTAINER;
        button._target = options.gameObject;
        // After 20 steps the shown page has moved past x -5, toward its marker at -20.
        Engine.Step(20);
        Assert.True(main.transform.position.x < -5f);
        // The tap lands on the page's current x, where its child button sits at z 5.
        Scenes.Tap(main.transform.position.x);
        Assert.False(main.gameObject.activeSelf);
        Assert.True(options.gameObject.activeSelf);
        Assert.True(options.transform.position.x > 10f);
        Engine.Step(70);
        Assert.Equal(0f, options.transform.position.x, 3);

        // Back to the page that was hidden before it had slid all the way in: it comes back to its place.
        SButton back = Make("Back button", z: 5f, parent: options.transform).AddComponent<SButton>();
        back._myFunction = Button_Func.TWEEN_CONTAINER;
        back._target = main.gameObject;
        // The back button is a child of the options page, which now rests at x 0.
        Scenes.Tap(0f);
        Engine.Step(70);
        Assert.Equal(0f, main.transform.position.x, 3);
    }

    [Fact]
    public void MenuEnablesOnlyUnlockedLevelsAndTheLoadingButtonNamesItsScene()
    {
        // The unlock flag is stored before the menu loads, so the menu can enable the House button
        // and show its hON sprite.
        PlayerPrefs.SetInt("House Unlocked", 1);
        Application.LoadLevel(0);
        Engine.Step(2);
        Unlocklevel unlock = Unlocklevel.instance;
        Assert.True(unlock.HouseButton.enabled);
        Assert.Same(unlock.hON, unlock.houseRen.sprite);
        Assert.False(unlock.ForrestButton.enabled);
        Assert.Null(GameObject.FindGameObjectWithTag("ghost"));
        // A tap at x 4 leaves the menu loaded, since the Forrest button is disabled.
        Scenes.Tap(4f);
        Assert.Equal(0, Application.loadedLevel);
        // A LOADING button for Farm switches to level 6 and leaves "Farm" in SceneToLoad for that
        // level to read.
        Scenes.Button("Farm", Button_Func.LOAD_LEVEL, Level.LOADING, -4f, 0f, 5f);
        Scenes.Tap(-4f);
        Assert.Equal(6, Application.loadedLevel);
        Assert.Equal("Farm", unlock.SceneToLoad);
    }

    [Fact]
    public void PauseStopsGameTimeAndShowsQuitUntilPressedAgain()
    {
        Application.LoadLevel(1);
        Engine.Step(10);
        Transform cam = Camera.main.transform;
        GameObject quit = cam.GetChild(0).gameObject;
        Scenes.Tap(-4f, 3f);
        // The camera's z is read after pausing, and it must not change over ten frames while
        // timeScale is 0.
        float z = cam.position.z;
        Engine.Step(10);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(quit.activeSelf);
        Assert.Equal(z, cam.position.z);
        Scenes.Tap(-4f, 3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(quit.activeSelf);
    }

    [Fact]
    public void LeavingForTheMenuSavesTheRunAndContinueRestoresIt()
    {
        Application.LoadLevel(0);
        Engine.Step(2);
        Scenes.Tap(0f);
        Engine.Step();
        while (Camera.main.GetComponent<splineMove>().currentPoint < 1) Engine.Step();
        InGameUI.instance.SetPoints(30);
        // Health drops from 100 by 25, which is where the 75 checked after continuing comes from.
        StatsManager.instance.DamagePlayer(25f);
        // The first tap pauses the game, and the tap at x 0 picks quit, which returns to
        // Menu_Main.
        Scenes.Tap(-4f, 3f);
        Scenes.Tap(0f);
        Assert.Equal("Menu_Main", Application.loadedLevelName);
        // From the menu, a tap at x -2 continues the saved run.
        Scenes.Tap(-2f);
        Engine.Step();
        Assert.Equal("Front_Yard", Application.loadedLevelName);
        Assert.Equal(30, InGameUI.instance.GetPoints());
        Assert.Equal(75f, StatsManager.instance.GetHealth());
        Assert.Equal(3, StatsManager.instance.GetLives());
        Assert.InRange(Camera.main.transform.position.z, 20f, 20.5f);

        // With no lives left, quitting stores "Menu_main" as the level to continue instead of the
        // running level.
        StatsManager.instance.SetLives(0);
        Scenes.Tap(-4f, 3f);
        Scenes.Tap(0f);
        Assert.Equal("Menu_main", Unlocklevel.instance.LevelToContinue);
    }

    [Fact]
    public void ReachingTheEndRecordsTheScoreShowsTheEndScreensAndUnlocksTheNextLevel()
    {
        // Unlocklevel is created before Front_Yard loads, so OnLevelComplete has an instance to
        // record into.
        Make("Unlocklevel").AddComponent<Unlocklevel>();
        Application.LoadLevel("Front_Yard");
        Engine.Step(2);
        GameObject endGame = Make("End game");
        endGame.SetActive(false);
        // A trigger collider at z 25 lies on the camera's path and starts the end sequence when
        // the camera enters it.
        EnterEnd enter = Target("Enter end", "Untagged", 0f, 25f).AddComponent<EnterEnd>();
        enter.endGame = endGame;
        enter.collider.isTrigger = true;
        InGameUI.instance.SetPoints(40);
        while (Camera.main.GetComponent<splineMove>().tween != null) Engine.Step();
        Engine.Step();
        Assert.True(endGame.activeSelf);
        Assert.NotNull(GameObject.Find("EndScreen"));
        Assert.Equal(40, PlayerPrefs.GetInt("0HScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("House Unlocked"));
    }

    [Fact]
    public void HighScoresKeepTheTopFiveInOrder()
    {
        Unlocklevel unlock = Make("Unlocklevel").AddComponent<Unlocklevel>();
        InGameUI ui = Make("UI").AddComponent<InGameUI>();
        PlayerPrefs.SetInt("0HScore", 90);
        PlayerPrefs.SetInt("1HScore", 50);
        PlayerPrefs.SetInt("2HScore", 30);
        // Sixty goes in after 90 and pushes 50 and 30 down a slot. Ten then fills slot 4, giving
        // 90, 60, 50, 30, 10.
        ui.SetPoints(60);
        unlock.OnLevelComplete();
        ui.SetPoints(10);
        unlock.OnLevelComplete();
        Assert.Equal(new[] { 90, 60, 50, 30, 10 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt(i + "HScore")));
    }

    static void Click(float x, float guiY)
    {
        // GUI y counts down from the top while mouse y counts up from the bottom. On a screen 600
        // pixels high, a guiY of 525 gives a mouse y of 75.
        Input.mousePosition = new Vector3(x, Screen.height - guiY, 0f);
        Input.mouseUp = true;
        Engine.Step();
    }

    [Fact]
    public void OptionsSwitchMusicAndSoundEffectsAndTheMusicChoiceIsRestored()
    {
        // This replaces level building, so every load creates a firing gun with its music already
        // playing, an OptionsMenu and a SoundManager.
        Engine.buildLevel = i =>
        {
            Gun().audio.Play();
            Make("Options").AddComponent<OptionsMenu>();
            Make("Sound").AddComponent<SoundManager>();
        };
        Application.LoadLevel(0);
        Engine.Step(2);
        // The first click stops the camera music and stores 0 under MusicToggle. The second click
        // silences sound effects: the next shot still uses a round (6 down to 5), but its audio
        // does not play.
        Click(850f, 525f);
        Assert.False(Camera.main.audio.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicToggle"));
        Click(850f, 375f);
        Press(0f, 0f, TouchPhase.Began);
        Controls controls = Camera.main.GetComponent<Controls>();
        Assert.Equal(5, controls._currentWeapon.stats._rounds);
        Assert.False(controls.aSource.isPlaying);

        // A reload rebuilds everything, yet the stored toggle keeps music disabled.
        Application.LoadLevel(0);
        Engine.Step(2);
        Assert.True(SoundManager.instance.diableMusic);
        Assert.False(Camera.main.audio.isPlaying);
    }

    [Fact]
    public void ResetStaticsClearsTheSingletons()
    {
        StartAchievements();
        GameObject g = Make("Managers");
        g.AddComponent<GameManager>();
        g.AddComponent<AchievementsSensor>();
        g.AddComponent<EndLevelUi>();
        g.AddComponent<InGameUI>();
        g.AddComponent<PoolManager>();
        Make("Reset").AddComponent<ResetStatics>();
        // Adding ResetStatics alone is enough to clear all six instances.
        Assert.All(new object[] { AcheivementsManager.instance, GameManager.instance, AchievementsSensor.instance,
            EndLevelUi.instance, InGameUI.instance, PoolManager.instance }, Assert.Null);
    }
}
