/*
 * Spins the object about its negative local x-axis at 700 degrees per second.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
		transform.Rotate (-Vector3.right * Time.deltaTime * 700);
	}
}
