using UnityEngine;

public class EnterEnd : MonoBehaviour {

	public GameObject endGame;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only an object tagged MainCamera, the player, activates the end-level object.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if (col.tag == "MainCamera") {
			Debug.Log("Set the end level to true");
			endGame.SetActive(true);
		}
	}
}
