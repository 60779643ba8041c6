/*
 * Keeps a list of reusable copies of one template object. Awake builds pooledAmount inactive
 * copies under parent, or under this object when parent is unset. GetPooledObject hands out the
 * first inactive copy and, when none is free, either adds a fresh copy if willGrow is set or
 * returns null. The Purge overloads destroy every copy and rebuild the list, the one-argument form
 * after switching to a new template.
 */
using UnityEngine;
using System.Collections.Generic;


    public class ObjectPool : MonoBehaviour {
        public GameObject pooledObject;
        public GameObject parent;
        public bool willGrow;

        public int _nodeNumber;
        [SerializeField]
        private int pooledSize;
        public int pooledAmount = 15;
        List<GameObject> pooledObjects = new List<GameObject>();

        void Awake() {
            if (pooledObject != null) {
                PopulatePool(pooledObject);
            }
        }

        void PopulatePool(GameObject obj) {

            pooledObjects = new List<GameObject>();
            for(int i = 0; i < pooledAmount; i++) {
                
                GameObject pooledCopy = (GameObject)Instantiate(obj);
                if (parent != null) {
                    pooledCopy.transform.parent = parent.transform;
                } else {
                    pooledCopy.transform.parent = this.transform;
                }
                pooledCopy.transform.LookAt(Vector3.zero);
                pooledCopy.SetActive(false);
                pooledObjects.Add(pooledCopy);
            }
        }

        public GameObject GetPooledObject() {
            for (int i = 0; i < pooledObjects.Count; i++) {
                // Null entries, such as copies destroyed elsewhere, are skipped rather than
                // returned.
                if (pooledObjects[i] != null && !pooledObjects[i].activeInHierarchy) {
                   
                    return pooledObjects[i];
                }
            }
            if (willGrow) {
                // A grown copy is neither turned toward the origin nor deactivated, so it keeps
                // the template's active state.
                GameObject pooledCopy = (GameObject)Instantiate(pooledObject);
                if (parent != null) {
                    pooledCopy.transform.parent = parent.transform;
                } else {
                    pooledCopy.transform.parent = this.transform;
                }
                pooledObjects.Add(pooledCopy);
                // pooledSize tracks the count only after a growth: with 15 copies all busy, a 16th
                // is added and pooledSize becomes 16.
                pooledSize = pooledObjects.Count;
                return pooledCopy;
            }
            return null;
        }

        /// <summary>
        /// Destroys the old instances and builds a new set.
        /// </summary>
        public void Purge() {
            for (int i = 0; i < pooledObjects.Count; i++) {
                // Destroy only takes effect at the end of the frame, while the list is rebuilt at
                // once.
                Destroy(pooledObjects[i]);
            }
            pooledObjects.Clear();
            PopulatePool(pooledObject);
        }

        public void DeactivatePool() {
            for (int i = 0; i < pooledObjects.Count; i++) {
                pooledObjects[i].SetActive(false);
            }
        }

        public void Purge(GameObject newObj) {
            for (int i = 0; i < pooledObjects.Count; i++) {
                Destroy(pooledObjects[i]);
            }
            pooledObjects.Clear();
            pooledObject = newObj;
            PopulatePool(pooledObject);
        }

    }
