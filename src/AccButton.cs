/*
 * Achievement button: when enabled it shows the unlocked sprite if its ID is unlocked, writes
 * _text into the shared text mesh on press and clears it on release.
 */
using UnityEngine;

public class AccButton : SButton
{
    public string _text;
    public int ID;
    public Sprite _unlockedSprite;
    public bool unlocked = false;
	// Use this for initialization
	void Start () {
	    
	}

    void OnEnable()
    {
        if (AcheivementsManager.instance.IsUnlocked(ID))
        {
            GetComponent<SpriteRenderer>().sprite = _unlockedSprite;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}


    public override void Action()
    {
        _textMesh.text = _text;
    }

    public override void Release()
    {
        _textMesh.text = string.Empty;
    }
}
