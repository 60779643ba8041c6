/*
 * Keeps the last woken end-screen component in a static field; Reset clears it.
 */
using UnityEngine;

public class EndLevelUi : MonoBehaviour {

    public static EndLevelUi instance;

    void Awake () {
        instance = this;
    }

    public static void Reset () {
        instance = null;
    }
}
