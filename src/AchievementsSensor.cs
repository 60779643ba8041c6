using UnityEngine;

/// <summary>
/// Counts the skulls and tomahawks shot and unlocks their achievements when a count reaches its
/// goal.
/// </summary>
public class AchievementsSensor : MonoBehaviour {

    public static AchievementsSensor instance;

    // Ids of the achievements in Resources/Achievements.txt.
    const int SKULLS_ID = 0;
    const int TOMAHAWKS_ID = 1;

    public int skullsGoal = 10;
    public int tomahawksGoal = 10;

    private int skullsShot;
    private int tomahawksShot;

    void Awake () {
        instance = this;
    }

    public int numOfSkullsShot {
        get { return skullsShot; }
        set {
            skullsShot = value;
            if (skullsShot == skullsGoal) {
                Unlock(SKULLS_ID);
            }
        }
    }

    public int numOfTomahawksShot {
        get { return tomahawksShot; }
        set {
            tomahawksShot = value;
            if (tomahawksShot == tomahawksGoal) {
                Unlock(TOMAHAWKS_ID);
            }
        }
    }

    void Unlock (int id) {
        AcheivementsManager.instance.UnlockAchievement(id);
        AcheivementsManager.instance.SaveAchievements();
    }

    public static void Reset () {
        instance = null;
    }
}
