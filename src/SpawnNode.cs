using UnityEngine;

public class SpawnNode : MonoBehaviour {

	/// <summary>
	/// Size of the region served by this spawn point, as read by the spawning code.
	/// </summary>
	public float area;
	public bool isntWanderNode;
	public Spawn_Shape _spawnShape;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
