/*
 * Kills each Enemy-tagged collider that enters or stays in this trigger; the object is destroyed
 * three seconds after its first Update.
 */
using UnityEngine;

public class ExplosionRadius : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
        Destroy(gameObject, 3f);
	}

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Enemy")) {     
            other.GetComponent<Enemy>().Kill();
        }
    }

    void OnTriggerStay(Collider other) {
        if (other.CompareTag("Enemy")) {
            other.GetComponent<Enemy>().Kill();
        }
    }
}
