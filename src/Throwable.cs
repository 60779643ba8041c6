/*
 * A thrown object that damages the player and disappears when it touches any trigger, or when Hit
 * is called. Hit counts skulls and tomahawks by exact object name.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
public class Throwable : MonoBehaviour {

	const string PLAYER = "MainCamera";
	public Thowable_Properties _properties;
	private float _angle;

	// Use this for initialization
	void Start () {
		// Making the collider a trigger means contacts arrive through OnTriggerEnter rather than
		// as physical collisions.
		if (!collider.isTrigger) {
			this.collider.isTrigger = true;
		}
	}

	// Update is called once per frame
	void Update () {}

	void OnTriggerEnter(Collider col) {
		if(col.CompareTag(PLAYER)) {
						StatsManager.instance.DamagePlayer (_properties._damage);
						gameObject.SetActive (false);
		} else {
						gameObject.SetActive (false);
				}
	}
	public void Hit() {
		switch (gameObject.name) {
		case "Skull" : AchievementsSensor.instance.numOfSkullsShot++; break;
		case "Knife" :
			break;
		case "Tomahawk" : AchievementsSensor.instance.numOfTomahawksShot++; break;
		}
		gameObject.SetActive (false);
	}
}
