/*
 * Base class for world-space buttons; InputHandler delivers Action on press and Release on lift.
 * Release dispatches on _myFunction. TWEEN_CONTAINER broadcasts Outro to the parent's children and
 * swaps screens. LOAD_LEVEL loads _targetLevel and, when a gameplay scene returns to the menu with
 * lives left, saves path, node, score, health and lives to PlayerPrefs for Unlocklevel to restore.
 * PAUSE toggles Time.timeScale together with the Quit object.
 */
using UnityEngine;
using System.Collections;
using SWS;

[RequireComponent(typeof(BoxCollider))]
public class SButton : MonoBehaviour {

    public Button_Func _myFunction;


    public GameObject _container;
    public GameObject _target;


    public Level _targetLevel;


    private ButtonFunction _function;
    private Container _tweenContainer;

    void Awake()
    {
        _tweenContainer = this.gameObject.GetComponent<Container>();
    }
	// Use this for initialization
	void Start () {
	
	}

    TouchScreenKeyboard _touchKeyboard;

    string _textInput;

    public TextMesh _textMesh;


    public virtual void Action()
    {
        
    }

    public virtual void Release()
    {
        if(_myFunction == Button_Func.TWEEN_CONTAINER)
        {
            StartCoroutine(StartOutro());
        }

        else if (_myFunction == Button_Func.LOAD_LEVEL)
        {
            Action((int)_targetLevel);

            // Runs only when leaving a gameplay scene for the menu; the load has already been
            // requested, yet this scene's camera and UI are still read below within the same call.
            if(_targetLevel == Level.MENU && Application.loadedLevelName != "Menu_Main")
            {
                Unlocklevel unlockManager = FindObjectOfType<Unlocklevel>();

                if (StatsManager.instance.lives > 0)
                {
                    PlayerPrefs.SetString("LoadedLevelName", Application.loadedLevelName);


                    PlayerPrefs.SetString("Path", Camera.main.GetComponent<splineMove>().pathContainer.name);
                    
                    PlayerPrefs.SetInt("Node", Camera.main.GetComponent<splineMove>().currentPoint);
                    PlayerPrefs.SetInt("ScoreOnQuitPref", FindObjectOfType<InGameUI>().GetPoints());
                    PlayerPrefs.SetInt("healthToSetPref", (int)StatsManager.instance.GetHealth());
                    PlayerPrefs.SetInt("livesToSetPref", StatsManager.instance.GetLives());
                }

                else
                {
                    // With no lives left nothing is saved and the continue target becomes the menu
                    // scene name.
                    unlockManager.LevelToContinue = "Menu_main";
                }
            }

             // The Continue button reloads the scene saved earlier, falling back to Menu_main, and
             // sets ContinueHit so that Unlocklevel.OnLevelWasLoaded restores the saved run.
             if(name == "Continue" && FindObjectOfType<Unlocklevel>().LevelToContinue != string.Empty)
            {

                Application.LoadLevel(PlayerPrefs.GetString("LoadedLevelName", "Menu_main"));
                FindObjectOfType<Unlocklevel>().ContinueHit = true;
            }

            // Resets the time scale so that a load made while paused does not start frozen.
            Time.timeScale = 1f;


        }

        else if(_myFunction == Button_Func.PAUSE)
        {
            Debug.Log("PAUSE");

            // This class only assigns 0 or 1, so the exact comparison toggles between them; any
            // other scale counts as paused and is set back to 1.
            if(Time.timeScale == 1f)
            {
                Time.timeScale = 0.0f;
                Quit.SetActive(true);
            } else
            {
                Time.timeScale = 1f;
                Quit.SetActive(false);
            }
        }
    }

    private void Action(int level)
    {


        // The loading screen reads this button's name from SceneToLoad.
        if(level == (int)Level.LOADING)
        {
            FindObjectOfType<Unlocklevel>().SceneToLoad = this.name;

            
        }

       

        Application.LoadLevel(level);

    }

    private void Action(GameObject screen, GameObject parent)
    {
        
        screen.SetActive(true);
        
        parent.SetActive(false);
    }

    public GameObject Quit;

    private void KeyInput()
    {
        _touchKeyboard = TouchScreenKeyboard.Open("Profile", TouchScreenKeyboardType.Default, false, false, true, true);
    }
	// Update is called once per frame
	void Update () {
	
	}


    private IEnumerator StartOutro()
    {
        
       
          transform.parent.BroadcastMessage("Outro", SendMessageOptions.DontRequireReceiver);
       

        // Without an assigned container, the button's parent is the screen that gets hidden.
        if(_container == null)
        {
            _container = transform.parent.gameObject;
        }

        _target.SetActive(true);
        _container.SetActive(false);

        yield return new WaitForSeconds (.5f);

        
    }
}
