using UnityEngine;

public class Destructables : MonoBehaviour {

    /// <summary>
    /// A prefab carrying ExplosionRadius.
    /// </summary>
    public GameObject explosion;

    public void Explode () {
        Instantiate(explosion, transform.position, Quaternion.identity);
        gameObject.SetActive(false);
    }
}
