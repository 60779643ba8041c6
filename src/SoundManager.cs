using UnityEngine;

/// <summary>
/// The music and sound-effect switches that OptionsMenu flips.
/// </summary>
public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public bool diableMusic;
    public bool disableSFX;

    void Awake () {
        instance = this;
    }

    void Start () {
        // OptionsMenu saves 0 under MusicToggle when the music was switched off.
        if (PlayerPrefs.GetInt("MusicToggle", 1) == 0) {
            diableMusic = true;
            Camera.main.audio.Pause();
        }
    }
}
