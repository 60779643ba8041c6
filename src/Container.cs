/*
 * Slides its object in from an offscreen anchor each time it is enabled, using an iTween spring
 * move lasting a random 0.8 to 1.2 seconds, and slides it back out when Outro is called. The
 * on-screen position is read once from the transform, by whichever caching check runs first, so
 * later enables return to the same spot.
 */
using UnityEngine;

public class Container : MonoBehaviour {

    public Transform _offscreenTransform;

    private bool cached = false;

    private Vector3 _onScreenTransform;

    void OnAwake()
    {
        if(!cached)
        {
            _onScreenTransform = transform.position;
            cached = true;
        }
    }

	// Use this for initialization
	void Start () {

        if(!cached)
        {
            _onScreenTransform = transform.position;
            cached = true;
        }
	    
	}

    void OnEnable()
    {
        if (!cached)
        {
            _onScreenTransform = transform.position;
            cached = true;
        }
        // Snapping to the offscreen anchor gives the tween its start point, so the on-screen
        // position must already be cached before this line overwrites transform.position.
        this.transform.position = _offscreenTransform.position;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", _onScreenTransform, "time", Random.Range(.8f,1.2f), "easeType", iTween.EaseType.spring));

        Debug.Log("On Enable Called");
    }

    void OnDisable()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", _onScreenTransform, "time", Random.Range(.2f, .4f), "easeType", iTween.EaseType.linear));

        Debug.Log("On Disable Called");
    }

    public void Outro()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", _offscreenTransform.position, "time", Random.Range(.2f, .4f), "easeType", iTween.EaseType.linear));

        Debug.Log("Outro Called");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
