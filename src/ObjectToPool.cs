/*
 * Serializable pairing of a pool template with its PoolParams, editable in the inspector.
 */
using UnityEngine;

    [System.Serializable]
    public class ObjectToPool {
        public GameObject obj;
        public PoolParams parameters;
    }
