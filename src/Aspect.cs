using UnityEngine;

/// <summary>
/// Has no behaviour; it only exists so it can be added as a component.
/// </summary>
public class Aspect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
