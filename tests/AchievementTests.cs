/*
 * Checks that an achievement is unlocked by shooting, saved to achievements.dat under the
 * persistent data path and read back after Engine.Reset. It also checks that the text resource
 * loads ids 0 and 1 in order, all locked.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Scenes;

public class AchievementTests : GameTest
{
    [Fact]
    public void ShootingSkullsUnlocksTheirAchievementAndANewStartReadsItSaved()
    {
        StartAchievements();
        // The file is already there straight after start, before anything is unlocked.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "achievements.dat")));
        Managers(5);
        Gun();
        Make("Sensor").AddComponent<AchievementsSensor>().skullsGoal = 2;
        GameObject[] skulls = { Target("Skull", "Throwable", 0f), Target("Skull", "Throwable", 0f, 7f) };
        foreach (GameObject skull in skulls) skull.AddComponent<Throwable>();
        Engine.Step();
        Press(0f, 0f, TouchPhase.Began);
        // Six frames pass so the gun can fire again; a second shot in the same frame is refused.
        Engine.Step(6);
        Press(0f, 0f, TouchPhase.Began);
        Assert.All(skulls, s => Assert.False(s.activeSelf));
        // Two skulls meet skullsGoal 2, which unlocks achievement 0 and leaves achievement 1
        // locked.
        Assert.True(AcheivementsManager.instance.IsUnlocked(0));
        Assert.False(AcheivementsManager.instance.IsUnlocked(1));

        Engine.Reset();
        StartAchievements();
        AccButton badge = Build<AccButton>("Badge", b =>
        {
            b.gameObject.AddComponent<SpriteRenderer>();
            b._unlockedSprite = new Sprite();
        });
        // After the reset, the badge can show its unlocked sprite only if the state saved before
        // the reset was read back.
        Assert.Same(badge._unlockedSprite, badge.GetComponent<SpriteRenderer>().sprite);

        // A scene load resets the statics and starts a new manager beside the serializer that has read the file.
        Make("Reset").AddComponent<ResetStatics>();
        Make("Achievements again").AddComponent<AcheivementsManager>();
        Engine.Step();
        Assert.True(AcheivementsManager.instance.IsUnlocked(0));
    }

    [Fact]
    public void TheTextResourceGivesLockedAchievementsInOrderAndUnknownIdsStayLocked()
    {
        StartAchievements();
        AcheivementsManager manager = AcheivementsManager.instance;
        Assert.Equal(new[] { 0, 1 }, manager.achievements.acheivements.Keys);
        Assert.Equal("Description Shoot 10 skulls", manager.achievements.acheivements[0]._text);
        Assert.All(manager.achievements.acheivements.Values, a => Assert.False(a._unlocked));
        manager.UnlockAchievement(7);
        // Id 7 is not in the table, so unlocking it changes nothing and adds no entry.
        Assert.False(manager.IsUnlocked(7));
        Assert.Equal(2, manager.achievements.acheivements.Count);
    }
}
