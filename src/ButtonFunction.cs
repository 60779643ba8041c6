using UnityEngine;

/// <summary>
/// Has no behaviour; SButton keeps a field of this type that is never set.
/// </summary>
public class ButtonFunction : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
