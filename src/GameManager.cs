/*
 * Keeps the last woken GameManager in a static field; Reset clears it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager instance;

    void Awake () {
        instance = this;
    }

    public static void Reset () {
        instance = null;
    }
}
