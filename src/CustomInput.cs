/*
 * Turns screen presses into messages for scene objects. For each touch that begins or ends in the
 * current frame, a ray from the parent's camera finds the nearest collider, which is sent Action
 * when the touch starts and Release when it ends. Objects without that method are skipped
 * silently. MouseInput does the same for the mouse.
 */
using UnityEngine;

public class CustomInput : MonoBehaviour {

    Ray ray;
    RaycastHit hit;
    Camera camera;
	// Use this for initialization
	void Start () { 
        // Needs a parent with a Camera; without one, every later ray call fails.
        camera = transform.parent.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
	    TouchInput();	
	}

    void MouseInput() {
        if (Input.GetMouseButton(0)) {
            ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            if (Physics.Raycast(ray, out hit))
            {
                // Sent every frame the button stays down, unlike the touch path, which sends
                // Action once per touch.
                hit.collider.gameObject.SendMessage("Action", SendMessageOptions.DontRequireReceiver);
            }
        }
        if (Input.GetMouseButtonUp(0)) {
            ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            if (Physics.Raycast(ray, out hit))
            {
                hit.collider.gameObject.SendMessage("Release", SendMessageOptions.DontRequireReceiver);
            }

        }
    }

    void TouchInput() {
        for (int i = 0; i < Input.touchCount; ++i) {
            if (Input.touches[i].phase == TouchPhase.Began) {
                ray = camera.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0));
                if (Physics.Raycast(ray, out hit)) {
                    hit.collider.gameObject.SendMessage("Action", SendMessageOptions.DontRequireReceiver);
                }
            }
            if (Input.touches[i].phase == TouchPhase.Ended) {
                ray = camera.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0));
                if (Physics.Raycast(ray, out hit)) {
                    hit.collider.gameObject.SendMessage("Release", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
