/*
 * Hides its object disableTime seconds after every enable; disabling it sooner cancels the pending
 * call.
 */
using UnityEngine;


    public class MarkInactive : MonoBehaviour {

        public float disableTime = 2f;

        void OnEnable() {
            Invoke("TurnInactive", disableTime);
        }

        void TurnInactive() {
            gameObject.SetActive(false);
        }

        void OnDisable() {
            CancelInvoke();
        }
    }
