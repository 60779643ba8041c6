using UnityEngine;

/// <summary>
/// A weapon choice in the expanding menu that slides in from the left by _xDistance each time it is
/// shown.
/// </summary>
public class WeaopnIcon : SButton {

    public float _xDistance;

    public ExpandingMenu _menu;

    // Use this for initialization
	void Start () {
        _targetVec = transform.position;
        _targetVec.x -= _xDistance;
	}

    

    void OnEnable()
    {
        // The goal is worked out from where the icon is now, minus _xDistance; at x=5 with
        // _xDistance 2 it moves to x=3.
        _targetVec = transform.position;
        _targetVec.x -= _xDistance;


        iTween.MoveTo(this.gameObject, iTween.Hash("position", _targetVec, "time", .8f, "easeType", iTween.EaseType.linear));
    }


    void OnDisable()
    {
        // Moving the goal right by _xDistance puts the icon back where it started, even when the
        // slide has not finished, so the next OnEnable tween repeats the same slide.
        _targetVec.x += _xDistance;

        this.transform.position = _targetVec;
    }

    [SerializeField]
    private Vector3 _targetVec;


    public bool test;
	// Update is called once per frame
	void Update () {
	    
	}


    /// <summary>
    /// The menu receives the whole icon object, and WeaponChanger later reads the chosen sprite.
    /// </summary>
    public override void Release()
    {
        _menu.MakeChoice(this.gameObject);
    }
}
