using UnityEngine;

using SWS;

public class CameraInputDemo : MonoBehaviour {

    private splineMove myMove;

    public string infoText = "Welcome to this customized input example";

	// Use this for initialization
	void Start () {

        myMove = this.gameObject.GetComponent<splineMove>();

        // Starting and then pausing at once puts the camera on its path, waiting for the Up arrow.
        myMove.StartMove();
        myMove.Pause();
	}
	
	// Update is called once per frame
	void Update () {
        
        //resume
	    if(myMove.tween != null && myMove.tween.isPaused)
        {
            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                myMove.Resume();
            }
        }

	}

    void OnGUI()
    {
        //Deactivate GUI when moving
        if(myMove.tween != null && !myMove.tween.isPaused)
        {
            return;
        }

        //display text
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);

        Rect textRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(textRect, infoText);
    }


    //change text for demo purpose
    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
