using UnityEngine;
using SWS;

public class PauseWayPoint : MonoBehaviour {

    public bezierMove CameraMove;
    int i;
    bool pauseMovement;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


    /// <summary>
    /// Pauses the camera's bezier path movement.
    /// </summary>
    public void Pause() {
        CameraMove.Pause();
    }

}
