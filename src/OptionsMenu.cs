/*
 * Draws the options screen with IMGUI: two icon buttons toggle music and sound effects, and their
 * icons follow the flags stored on SoundManager. The music button pauses or plays the main
 * camera's audio and records the choice under MusicToggle in PlayerPrefs, while the SFX button
 * only flips SoundManager's flag, which Weapon checks before playing sounds.
 */
using UnityEngine;
public class OptionsMenu : MonoBehaviour {

    public GUISkin skin;

    public bool toggleSFX;
    public bool toggleMusic;

  

    public Rect SFXRect;
    public Rect MusicRect;
    void Start() {
        
        
    }

    void Update() {


       
        
    }

    public Texture2D Active;
    public Texture2D deactive;
    Texture2D musicIcon;
    Texture2D sfxIcon;

    bool doOnce = true;
    void OnGUI() {
        // Scales the 1280x768 layout to the real screen; on 1920x1080, rx is 1.5 and ry 1.40625,
        // so the button at x 800 draws at x 1200.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;

        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));


        GUI.skin = skin;
        if (SoundManager.instance.diableMusic)
        {
            
            musicIcon = deactive;
        }
        else
        {
            
            musicIcon = Active;
        }

        if (SoundManager.instance.disableSFX)
        {
            
            sfxIcon = deactive;
        }
        else
        {
            
            sfxIcon = Active;
        }
        
       
        if (GUI.Button(new Rect(800 , 475, 100, 100), musicIcon))
        {
            // The choice comes from whether the audio is actually playing, not from the stored
            // flag, so the flag is brought in line with the audio state.
            if (Camera.main.audio.isPlaying)
            {
                PlayerPrefs.SetInt("MusicToggle", 0);
                Camera.main.audio.Pause();
                SoundManager.instance.diableMusic = true;
            }
            else
            {
                PlayerPrefs.SetInt("MusicToggle", 1);
                SoundManager.instance.diableMusic = false;
                Camera.main.audio.Play();
                
            }
        }

        if(GUI.Button(new Rect(800,325,100,100), sfxIcon))
        {
            SoundManager.instance.disableSFX = !SoundManager.instance.disableSFX;
        }

       
    }

    float native_width = 1280;
    float native_height = 768;
   

    

}
