/*
 * A pickup that flies toward the main camera while spinning. On touching the MainCamera-tagged
 * collider it is destroyed, first granting 10 health if it is named pickup_health.
 */
using UnityEngine;



public class RotateTowardsPlayer : MonoBehaviour {

	public float speed = 1.0f;
	public float smooth = 5.0f;

	private Transform startMarker;
	private Transform endMarker;

	private float startTime;
	private float journeyLength;
	// Use this for initialization
	void Start () {
		startMarker = this.transform;
		endMarker = Camera.main.transform;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
	}
	
	// Update is called once per frame
	void Update () {

		float distCovered = (Time.time - startTime) * speed;
		// Distance travelled since Start divided by the starting gap: speed 1 and a 10-unit gap
		// give 0.4 after 4 seconds, and Lerp clamps values above 1.
		float fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
		transform.Rotate(-Vector3.up * Time.deltaTime * 700f);
	}

	void OnTriggerEnter (Collider other)
    {
		if (other.CompareTag("MainCamera"))
        {
            if (this.name == "pickup_health") {
                StatsManager.instance.GiveHealth(10);
            }
			Destroy(this.gameObject);
            
		}
	}
}
