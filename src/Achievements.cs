/*
 * Holds an achievement's id, description and unlocked flag as component fields.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {
	
	public int id;
	public string Description;
	public bool isUnlocked;
}
