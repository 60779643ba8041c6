using UnityEngine;

public class SpawnManager : MonoBehaviour {

    public static SpawnManager instance;

    void Awake () {
        instance = this;
    }

    /// <summary>
    /// nodeNumber counts from 1. The node's wave, as many zombies as it needs kills, comes from the
    /// pool with the same node number and is spread over the node's spawn nodes.
    /// </summary>
    public void SpawnZombies (int nodeNumber) {
        Node node = NodeManager.instance.nodes[nodeNumber - 1];
        ObjectPool pool = PoolManager.instance.GetPool(nodeNumber);
        for (int i = 0; i < node.properties._requiredKills; i++) {
            GameObject zombie = pool.GetPooledObject();
            // A pool that may not grow hands out null once every copy is busy.
            if (zombie == null) {
                break;
            }
            SpawnNode spawn = node._spawnNodes[i % node._spawnNodes.Length];
            zombie.transform.position = spawn.transform.position + Offset(spawn);
            zombie.SetActive(true);
        }
    }

    Vector3 Offset (SpawnNode spawn) {
        if (spawn._spawnShape == Spawn_Shape.CIRCLE) {
            float angle = Random.Range(0f, 2f * Mathf.PI);
            float radius = Random.Range(0f, spawn.area);
            return new Vector3(Mathf.Cos(angle) * radius, 0f, Mathf.Sin(angle) * radius);
        }
        return new Vector3(Random.Range(-spawn.area, spawn.area), 0f, Random.Range(-spawn.area, spawn.area)) / 2f;
    }
}
