using UnityEngine;

/// <summary>
/// Holds the run's points and the arrow chosen at a directional node.
/// </summary>
public class InGameUI : MonoBehaviour {

    public static InGameUI instance;

    public bool leftHit;
    public bool rightHit;
    public bool forwardHit;

    private int points;

    void Awake () {
        instance = this;
    }

    public int GetPoints () {
        return points;
    }

    public void SetPoints (int value) {
        points = value;
    }

    public static void Reset () {
        instance = null;
    }
}
