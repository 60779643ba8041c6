/*
 * Each test builds a small scene with the Scenes helpers or a loaded level and drives it frame by
 * frame with Engine.Step. Press and Tap stand in for touches. The tests then assert on component
 * state: points, kills, rounds, health, pooled copies and the camera ride.
 */
using SWS;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>Shooting, weapons, explosions, rail nodes and waves, pools and the player's health.</summary>
public class CombatTests : GameTest
{
    [Fact]
    public void TapsShootEnemiesForPointsAndExplosiveWeaponsThrowTheirPrefab()
    {
        Node node = Managers(5);
        Controls gun = Gun();
        GameObject zombie = Target("Zombie", "Enemy", 1f);
        zombie.AddComponent<Enemy>();
        Engine.Step();
        // The tap at x 1 lines up with the zombie placed at x 1, and the zombie falls only after
        // the second tap, six frames later.
        Press(1f, 0f, TouchPhase.Began);
        Engine.Step(6);
        Press(1f, 0f, TouchPhase.Began);
        Assert.False(zombie.activeSelf);
        Assert.Equal(10, InGameUI.instance.GetPoints());
        // One zombie gives 10 points and counts one kill on the node that Managers returned. The
        // two shots leave 4 rounds.
        Assert.Equal(1, node.properties._currentKills);
        Assert.Equal(4, gun._currentWeapon.stats._rounds);
        Assert.Equal(101f, gun.reticle.transform.position.x, 3);

        GameObject dynamite = GameObject.Prefab("Dynamite");
        dynamite.AddComponent<Rigidbody>();
        gun.dynamite = dynamite;
        // The weapon's name alone makes the next shot throw the dynamite prefab. The thrown copy
        // is checked only by its forward speed.
        gun._currentWeapon.name = "Weapon_Dynamite";
        Target("Wall", "Untagged", 0f, 10f);
        Engine.Step(6);
        Press(0f, 0f, TouchPhase.Began);
        Assert.Equal(20f, GameObject.Find("Dynamite(Clone)").rigidbody.velocity.z, 3);
    }

    [Fact]
    public void WeaponSpendsRoundsReloadsFromClipsAndRefusesWhenEmptyOrCooling()
    {
        Make("Sound").AddComponent<SoundManager>();
        Weapon gun = Make("Gun").AddComponent<Weapon>();
        gun.aSource = gun.gameObject.AddComponent<AudioSource>();
        gun.stats = new WeaponStats { _fireRate = 10f, _startingRounds = 1, _startingClips = 1 };
        // Trace with 1 round and 1 clip: the first Fire spends the round, and the second Fire in
        // the same frame is refused. Six frames later Fire works again, with the clip used up and
        // 1 round left. That round goes on the next shot, and after that Fire is refused because
        // both rounds and clips are at 0.
        Engine.Step();
        Assert.True(gun.Fire());
        Assert.False(gun.Fire());
        Engine.Step(6);
        Assert.True(gun.Fire());
        Assert.Equal(0, gun.stats._numClips);
        Assert.Equal(1, gun.stats._rounds);
        Engine.Step(6);
        Assert.True(gun.Fire());
        Engine.Step(6);
        Assert.False(gun.Fire());

        // With _infinite set, a shot still succeeds but the clip count stays at 1.
        gun.stats._infinite = true;
        gun.stats._numClips = 1;
        Engine.Step(6);
        Assert.True(gun.Fire());
        Assert.Equal(1, gun.stats._numClips);
    }

    [Fact]
    public void ChoosingAnIconSwitchesToTheWeaponAndReticleNamedByItsSprite()
    {
        Managers(5);
        Controls gun = Gun();
        Camera.main.gameObject.AddComponent<InputHandler>();
        WeaponChanger changer = Make("Changer").AddComponent<WeaponChanger>();
        changer.control = gun;
        // Eight slots are filled. The sprite name uzi selects slot 7 here, so the asserts check
        // index 7 against index 0.
        changer.weapons = new Weapon[8];
        changer.reticles = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            changer.reticles[i] = Make("Reticle " + i);
            changer.weapons[i] = Make("Weapon " + i).AddComponent<Weapon>();
            changer.weapons[i].Reticle = changer.reticles[i];
        }
        ExpandingMenu menu = Target("Weapons", "Untagged", 0f).AddComponent<ExpandingMenu>();
        menu.gameObject.AddComponent<SpriteRenderer>();
        menu.wChanger = changer;
        changer.WeaponSprite = menu.GetComponent<SpriteRenderer>();
        GameObject uzi = Target("Uzi icon", "Untagged", 3f);
        uzi.SetActive(false);
        uzi.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "uzi" };
        WeaopnIcon icon = uzi.AddComponent<WeaopnIcon>();
        // The icon starts hidden at x 3. After the menu opens and 45 frames pass, it sits at x 1,
        // which is 2 units, the _xDistance, from its start.
        icon._xDistance = 2f;
        icon._menu = menu;
        menu._weaponIcons = new[] { uzi };
        Engine.Step();
        Scenes.Tap(0f);
        Assert.True(uzi.activeSelf);
        Engine.Step(45);
        Assert.Equal(1f, uzi.transform.position.x, 3);
        // Tapping the icon at its new place sets the menu sprite and the weapon and reticle of
        // slot 7. It also turns off reticle 0 and hides the icon again.
        Scenes.Tap(1f);
        Assert.Equal("uzi", menu.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Same(changer.weapons[7], gun._currentWeapon);
        Assert.Same(changer.reticles[7], gun.reticle);
        Assert.True(changer.reticles[7].activeSelf);
        Assert.False(changer.reticles[0].activeSelf);
        Assert.False(uzi.activeSelf);
    }

    [Fact]
    public void ShotBarrelExplodesKillingTheEnemiesInsideAndTheBlastGoesAfterThreeSeconds()
    {
        Managers(5);
        Gun();
        GameObject blast = GameObject.Prefab("Explosion");
        // The trigger box is 6 wide, so it reaches 3 units each side of the barrel. The zombie at
        // x 2 is inside it and the one at x 20 is not.
        blast.AddComponent<BoxCollider>().size = new Vector3(6f, 6f, 6f);
        blast.collider.isTrigger = true;
        blast.AddComponent<ExplosionRadius>();
        GameObject barrel = Target("Barrel", "Destructable", 0f, 10f);
        barrel.AddComponent<Destructables>().explosion = blast;
        GameObject near = Target("Zombie", "Enemy", 2f, 10f), far = Target("Zombie", "Enemy", 20f, 10f);
        near.AddComponent<Enemy>();
        far.AddComponent<Enemy>();
        Engine.Step();
        // A single tap at x 0 hits the barrel at z 10, and the blast takes out the near zombie in
        // the same step.
        Press(0f, 0f, TouchPhase.Began);
        Assert.False(barrel.activeSelf);
        Assert.False(near.activeSelf);
        Assert.True(far.activeSelf);
        // 160 frames cover the three seconds after which the explosion object must be gone.
        Engine.Step(160);
        Assert.Null(Object.FindObjectOfType<ExplosionRadius>());
    }

    [Fact]
    public void TheCameraRidesIntoANodeWhoseWaveMustDieBeforeItGoesOnAndItNeverSpawnsAgain()
    {
        Application.LoadLevel(1);
        Engine.Step();
        Node node = NodeManager.instance.nodes[0];
        node.properties.lookTarget.position = new Vector3(10f, 0f, 10f);
        splineMove ride = Camera.main.GetComponent<splineMove>();
        while (ride.currentPoint < 1) Engine.Step();
        ride.Pause();
        Enemy[] wave = GameObject.Find("Pools").GetComponentsInChildren<Enemy>();
        Assert.Equal(2, wave.Length);
        Assert.All(wave, e => Assert.InRange(e.transform.position.x, -1f, 1f));
        Assert.All(wave, e => Assert.InRange(e.transform.position.z, 17f, 19f));
        Assert.True(Camera.main.transform.forward.x > 0.9f);
        // The ride stays paused while any enemy of the wave lives. Only the second kill moves the
        // node count to 1 and resumes the ride, with 10 points per kill.
        wave[0].Hit(100f);
        Assert.True(ride.tween.isPaused);
        wave[1].Hit(100f);
        Assert.Equal(1, NodeManager.instance.GetNodeIter());
        Assert.False(ride.tween.isPaused);
        Assert.Equal(20, InGameUI.instance.GetPoints());

        Engine.Step(50);
        Assert.True(node.properties._complete);
        ride.Pause();
        // After the node is complete, putting the camera back on the node must not spawn its wave
        // a second time.
        Camera.main.transform.position = node.transform.position;
        Engine.Step();
        Assert.Empty(GameObject.Find("Pools").GetComponentsInChildren<Enemy>());
    }

    [Fact]
    public void ANodeNeedingNoKillsAdvancesAtOnceAndADirectionalNodeShowsItsArrows()
    {
        GameObject[] arrows = { Make("Up", tag: "uparrow"), Make("Left", tag: "leftarrow"), Make("Right", tag: "rightarrow") };
        Node node = Managers(0);
        node.isDirectionalNode = true;
        // FORWARD_LEFT turns on the up and left arrows and leaves the right arrow off.
        node.directions = Directions.FORWARD_LEFT;
        Make("Spawner").AddComponent<SpawnManager>();
        Make("Pools").AddComponent<PoolManager>();
        Camera cam = MainCamera();
        cam.gameObject.AddComponent<splineMove>().onStart = false;
        Engine.Step();
        // Moving the camera onto the node triggers it. Because the node needs no kills, the node
        // count reaches 1 in the same step.
        cam.transform.position = node.transform.position;
        Engine.Step();
        Assert.Equal(1, NodeManager.instance.GetNodeIter());
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(arrows, a => a.activeSelf));
    }

    [Fact]
    public void PoolHandsOutIdleCopiesAndMarkInactiveReturnsThemAfterTheirDelay()
    {
        GameObject flash = GameObject.Prefab("Flash");
        flash.AddComponent<MarkInactive>().disableTime = 0.5f;
        // The pool makes pooledAmount copies as its children. GetPooledObject hands back the same
        // idle copy until that copy is activated.
        ObjectPool pool = Build<ObjectPool>("Pool", p => { p.pooledObject = flash; p.pooledAmount = 2; });
        Assert.Equal(2, pool.transform.childCount);
        GameObject first = pool.GetPooledObject();
        Assert.Same(first, pool.GetPooledObject());
        first.SetActive(true);
        GameObject second = pool.GetPooledObject();
        Assert.NotSame(first, second);
        // Thirty frames cover the 0.5 seconds of disableTime, after which MarkInactive turns the
        // copy off.
        Engine.Step(30);
        Assert.False(first.activeSelf);
        second.SetActive(true);
        // DeactivatePool turns off copies that are still active.
        pool.DeactivatePool();
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void AFullPoolGrowsOnlyWhenAllowed()
    {
        GameObject zombie = GameObject.Prefab("Zombie");
        ObjectPool fixedSize = Build<ObjectPool>("Fixed", p => { p.pooledObject = zombie; p.pooledAmount = 1; });
        ObjectPool growing = Build<ObjectPool>("Growing", p => { p.pooledObject = zombie; p.pooledAmount = 1; p.willGrow = true; });
        fixedSize.GetPooledObject().SetActive(true);
        growing.GetPooledObject().SetActive(true);
        // When every copy is in use, the fixed pool returns null. The pool with willGrow instead
        // makes a new copy and adds it as a second child.
        Assert.Null(fixedSize.GetPooledObject());
        Assert.NotNull(growing.GetPooledObject());
        Assert.Equal(2, growing.transform.childCount);
    }

    [Fact]
    public void ThrowablesHurtThePlayerAndTheHealthPickupHomesInAndHeals()
    {
        Managers(5);
        MainCamera();
        GameObject knife = Make("Knife", z: 3f);
        knife.AddComponent<Throwable>()._properties._damage = 30f;
        // The knife flies toward the camera. Its 30 damage takes health from 100 to 70, and the
        // pickup then adds 10, giving 80.
        knife.rigidbody.velocity = new Vector3(0f, 0f, -10f);
        GameObject pickup = Make("pickup_health", 5f, 0f, 5f);
        pickup.AddComponent<BoxCollider>().isTrigger = true;
        pickup.AddComponent<RotateTowardsPlayer>();
        // Over these 100 frames the pickup reaches the player and is destroyed.
        Engine.Step(100);
        Assert.False(knife.activeSelf);
        Assert.True(pickup == null);
        Assert.Equal(80f, StatsManager.instance.GetHealth());
    }

    [Fact]
    public void RunningOutOfHealthCostsALifeAndRefillsIt()
    {
        StatsManager stats = Make("Stats").AddComponent<StatsManager>();
        // Health starts at 100 with 3 lives. When the next 40 damage brings health to 0, one life
        // is lost and health refills to 100.
        stats.DamagePlayer(60f);
        Assert.Equal(40f, stats.GetHealth());
        Assert.Equal(3, stats.GetLives());
        stats.DamagePlayer(40f);
        Assert.Equal(100f, stats.GetHealth());
        Assert.Equal(2, stats.GetLives());
        // Healing stops at the 100 cap.
        stats.GiveHealth(10);
        Assert.Equal(100f, stats.GetHealth());
    }
}
