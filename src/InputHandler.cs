/*
 * Turns touches into button events. Each frame it casts a ray from the main camera through every
 * touch and sends Action to the hit collider's object when the touch begins and Release when it
 * ends. Receivers such as SButton pick these up by method name, and objects without the method are
 * ignored.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour {

    public bool mainMenu;

    public GameObject mainPage;

	// Use this for initialization
	void Start () {
	
	}


    /// <summary>
    /// Reused by every cast, so they hold only the most recent ray and hit.
    /// </summary>
    Ray ray;

    RaycastHit hit;

	// Update is called once per frame
	void Update () {

        TouchInput();
	    
	}


    void MouseInput()
    {
        // Unlike the touch path, Action is sent on every frame the left button is held, not only
        // on the first.
        if (Input.GetMouseButton(0))
        {
            

            ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

            if(Physics.Raycast(ray, out hit))
            {
                hit.collider.gameObject.SendMessage("Action", SendMessageOptions.DontRequireReceiver);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

            if (Physics.Raycast(ray, out hit))
            {
                hit.collider.gameObject.SendMessage("Release", SendMessageOptions.DontRequireReceiver);
            }
        }
    }


    void TouchInput()
    {
        // Each touch is handled on its own, so two fingers can press and release different buttons
        // in the same frame.
        for(var i = 0; i < Input.touchCount; ++i)
        {
            if(Input.touches[i].phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0f));

                if (Physics.Raycast(ray, out hit))
                {
                    hit.collider.gameObject.SendMessage("Action", SendMessageOptions.DontRequireReceiver);
                }
            }

             if(Input.touches[i].phase == TouchPhase.Ended)
            {
                ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0f));

                if (Physics.Raycast(ray, out hit))
                {
                    hit.collider.gameObject.SendMessage("Release", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
