/*
 * Runs when the main menu starts and reconnects the persistent Unlocklevel singleton to this
 * scene. The objects tagged level2, level3 and level4 supply its house, forest and gas station
 * renderers and buttons, and the unlock ints are reread from PlayerPrefs. The objects tagged
 * spooky, forrest and ghost are then hidden.
 */
using UnityEngine;

public class loadstuff : MonoBehaviour
{
    private GameObject spooky;
    private GameObject forrest;
    private GameObject ghost;
    // Use this for initialization
    void Start()
    {
        Debug.Log("started Main menu");

        spooky = GameObject.FindGameObjectWithTag("spooky");
        forrest = GameObject.FindGameObjectWithTag("forrest");
        ghost = GameObject.FindGameObjectWithTag("ghost");

        // Unlocklevel.instance must already exist, so its Awake has to have run in this scene or
        // in an earlier one.
        Unlocklevel.instance.houseRen = GameObject.FindGameObjectWithTag("level2").GetComponent<SpriteRenderer>();
        Unlocklevel.instance.HouseButton = GameObject.FindGameObjectWithTag("level2").GetComponent<SButton>();

        Unlocklevel.instance.forestRen = GameObject.FindGameObjectWithTag("level3").GetComponent<SpriteRenderer>();
        Unlocklevel.instance.ForrestButton = GameObject.FindGameObjectWithTag("level3").GetComponent<SButton>();

        Unlocklevel.instance.gasRen = GameObject.FindGameObjectWithTag("level4").GetComponent<SpriteRenderer>();
        Unlocklevel.instance.GasStationButton = GameObject.FindGameObjectWithTag("level4").GetComponent<SButton>();


        Unlocklevel.instance.house = PlayerPrefs.GetInt("House Unlocked");
        Unlocklevel.instance.forrest = PlayerPrefs.GetInt("Forrest Unlocked");
        Unlocklevel.instance.gasStation = PlayerPrefs.GetInt("Gas Station Unlocked");

        // These objects are looked up before they are hidden because FindGameObjectWithTag returns
        // only active objects.
        ghost.SetActive(false);
        forrest.SetActive(false);
        spooky.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
