/*
 * Ends a level when a collider tagged MainCamera enters this box trigger. It tells an Unlocklevel
 * in the scene, if there is one, that the level is complete, activates the end-level object and
 * writes a PlayerPrefs unlock flag chosen by the scene name that Start stored.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class ActivateEndLevel : MonoBehaviour {
   
	public GameObject endLevel;
    public string levelName;
	// Use this for initialization
	void Start ()
    {
        levelName = Application.loadedLevelName;
	}

	void OnEnable()
	{
		// Forced to a trigger so the player passes through and OnTriggerEnter fires.
		collider.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "MainCamera")
		{
            Debug.Log("Activating End Level");
            if (FindObjectOfType<Unlocklevel>() != null)
            FindObjectOfType<Unlocklevel>().OnLevelComplete();
			endLevel.SetActive(true);
            // Only these three scene names set a flag; any other scene sets none.
            if (levelName == "Front_Yard") {
                PlayerPrefs.SetInt("House Unlocked", 1);

            }
            if (levelName == "House") {
                PlayerPrefs.SetInt("Forrest Unlocked", 1);

            }
            if (levelName == "Farm") {
                PlayerPrefs.SetInt("Gas Station Unlocked", 1);

            }
		}
	}
}
