/*
 * SpawnManager finds pools by node number; each pool takes its entry's params and is handed the
 * entry's prefab through Purge.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes one ObjectPool for each entry when the level starts.
/// </summary>
public class PoolManager : MonoBehaviour {

    public static PoolManager instance;

    public ObjectToPool[] objectsToPool;

    private List<ObjectPool> pools = new List<ObjectPool>();

    void Awake () {
        instance = this;
        // objectsToPool is read here in Awake, so it must be set before the object wakes; the
        // example does this by filling it while the object is inactive.
        for (int i = 0; i < objectsToPool.Length; i++) {
            ObjectPool pool = gameObject.AddComponent<ObjectPool>();
            pool.pooledAmount = objectsToPool[i].parameters.pooledAmount;
            pool.willGrow = objectsToPool[i].parameters.willGrow;
            pool._nodeNumber = objectsToPool[i].parameters._nodeNumber;
            pool.Purge(objectsToPool[i].obj);
            pools.Add(pool);
        }
    }

    public ObjectPool GetPool (int nodeNumber) {
        for (int i = 0; i < pools.Count; i++) {
            // The first pool whose node number matches is returned; if none matches, the result is
            // null.
            if (pools[i]._nodeNumber == nodeNumber) {
                return pools[i];
            }
        }
        return null;
    }

    public static void Reset () {
        instance = null;
    }
}
