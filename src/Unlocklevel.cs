/*
 * Persistent singleton that keeps unlock flags and continue state across scenes. It reads three
 * unlock ints from PlayerPrefs, and each frame a value of 1 sets the matching flag, swaps the menu
 * sprite and enables that level button and its collider. When a non-menu scene loads after
 * Continue, it restores the path, node, score, health and lives saved by SButton. OnLevelComplete
 * inserts the run's score into a five-slot high-score table.
 */
using UnityEngine;
using SWS;

public class Unlocklevel : MonoBehaviour {

    public static Unlocklevel instance;

    public bool HouseUnlocked = false;
    public bool ForrestUnlocked = false;
    public bool GasStationUnlocked = false;
    public SButton HouseButton;
    public SButton ForrestButton;
    public SButton GasStationButton;
    public SpriteRenderer houseRen;
    public SpriteRenderer forestRen;
    public SpriteRenderer gasRen;
    public Sprite hON;
    public Sprite fOn;
    public Sprite gOn;

    public string LevelToContinue;
    public string pathOn;
    public int NodeOn;
    public int ScoreOnQuit;
    public int house;
    public int forrest;
    public int gasStation;
    public bool ContinueHit;
    public string SceneToLoad;
    public int healthToSet;
    public int LivesToSet;
    public GameObject levelpage1;
    public GameObject levelpage2;
    public GameObject levelpage3;


    public int score;
    public int temp1;
    public bool continuing;
    int oldScore;
    void Start()
    {

        house = PlayerPrefs.GetInt("House Unlocked");
        forrest = PlayerPrefs.GetInt("Forrest Unlocked");
        gasStation = PlayerPrefs.GetInt("Gas Station Unlocked");


    }

    void Awake()
    {
        // A later copy, such as one created when its scene is reloaded, is destroyed so that the
        // first instance keeps its fields.
        if(instance == null)
        {
            instance = this;
        } else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(transform.gameObject);

        house = PlayerPrefs.GetInt("House Unlocked");
        forrest = PlayerPrefs.GetInt("Forrest Unlocked");
        gasStation = PlayerPrefs.GetInt("Gas Station Unlocked");


        // Seeds the continue scene so that a first run reads the menu scene name instead of an
        // empty string.
        if(PlayerPrefs.GetString("LoadedLevelName") == string.Empty)
        {
            PlayerPrefs.SetString("LoadedLevelName", "Menu_main");
        }

       
    }

    void OnEnable()
    {
        house = PlayerPrefs.GetInt("House Unlocked");
        forrest = PlayerPrefs.GetInt("Forrest Unlocked");
        gasStation = PlayerPrefs.GetInt("Gas Station Unlocked");
    }

    public void OnLevelComplete()
    {
        Ads.instance.ShowAd();
        score = InGameUI.instance.GetPoints();
        // Keys 0HScore to 4HScore hold scores from highest down; a higher score takes a slot and
        // carries the displaced value on. For example, with 90,70,50 and score 80: slot 1 becomes
        // 80 and carries 70, slot 2 becomes 70 and carries 50, empty slot 3 gets 50 and score
        // becomes 0, and slot 4 gets 0.
        for (int i = 0; i < 5; i++)
        {
            if (PlayerPrefs.HasKey(i + "HScore"))
            {
                if (PlayerPrefs.GetInt(i + "HScore") < score)
                {
                    oldScore = PlayerPrefs.GetInt(i + "HScore");
                    PlayerPrefs.SetInt(i + "HScore", score);
                    score = oldScore;
                }
            }
            else
            {
                PlayerPrefs.SetInt(i + "HScore", score);
                score = 0;
            }

        }
    }


    void OnLevelWasLoaded(int level)
    {
        // The menu is left alone; a saved run is only restored in the scenes that load after it.
        if (level != (int)Level.MENU)
        {
            
            
            Debug.Log("Loaded a level");
            LevelToContinue = PlayerPrefs.GetString("LoadedLevelName");
            if (ContinueHit)
            {
                Ads.instance.ShowAd();
                pathOn = PlayerPrefs.GetString("Path");

                Debug.Log("Setting Continue Variables");
                // The path is found by the name SButton saved; GameObject.Find returns only active
                // objects, so that path must be active in the loaded scene.
                temp = GameObject.Find(pathOn).GetComponent<PathManager>();

                GameObject.Find(pathOn).SetActive(true);

                Camera.main.GetComponent<splineMove>().pathContainer = temp;
                NodeOn = PlayerPrefs.GetInt("Node");
                // Resumes one node past the saved point, so a saved node 3 resumes at 4.
                Camera.main.GetComponent<splineMove>().currentPoint = (NodeOn)+1;

                ScoreOnQuit = PlayerPrefs.GetInt("ScoreOnQuitPref");
                FindObjectOfType<InGameUI>().SetPoints(ScoreOnQuit);

                healthToSet = PlayerPrefs.GetInt("healthToSetPref");

                StatsManager.instance.SetHealth(healthToSet);

                LivesToSet = PlayerPrefs.GetInt("livesToSetPref");

                StatsManager.instance.SetLives(LivesToSet);

                // Cleared so that later scene loads do not restore the run again.
                ContinueHit = false;

                

            }
        }
    }

    public PathManager temp;
	// Update is called once per frame
	void Update () {

        // A flag only goes from false to true here; a stored value other than 1 leaves an already
        // set flag unchanged.
        if (house == 1)
        {
            HouseUnlocked = true;

            if(houseRen != null && HouseUnlocked)
            {
                houseRen.sprite = hON;
            }
        }


	    if(forrest == 1)
        {
            ForrestUnlocked = true;

            if(forestRen != null && ForrestUnlocked)
            {
                forestRen.sprite = fOn;
            }
        }



        if (gasStation == 1)
        {
            GasStationUnlocked = true;

            if(gasRen != null && GasStationUnlocked)
            {
                gasRen.sprite = gOn;
            }
        }


        // These references point into the menu scene and are set by loadstuff; in other scenes
        // they are destroyed Unity objects that compare equal to null, which is why they are
        // checked first.
        if (HouseButton != null)
        {
            HouseButton.enabled = HouseUnlocked;
            HouseButton.gameObject.collider.enabled = HouseUnlocked;
        }

        if (ForrestButton != null)
        {
            ForrestButton.enabled = ForrestUnlocked;
            ForrestButton.gameObject.collider.enabled = ForrestUnlocked;
        }

        if (GasStationButton != null)
        {
            GasStationButton.enabled = GasStationUnlocked;
            GasStationButton.gameObject.collider.enabled = GasStationUnlocked;
        }
	}
}
