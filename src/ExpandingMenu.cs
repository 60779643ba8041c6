/*
 * A button that opens a weapon menu. A Release message shows every weapon icon, and MakeChoice
 * copies the chosen icon's sprite onto this button, asks the WeaponChanger to switch weapons and
 * hides the icons again; Action does nothing.
 */
using UnityEngine;

public class ExpandingMenu : SButton {

    public GameObject[] _weaponIcons;
   
    private GameObject _activeWeaponIcon;

    public WeaponChanger wChanger;
	// Use this for initialization
	void Start () {
        // An empty icon array makes this index throw.
        _activeWeaponIcon = _weaponIcons[0];
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnEnable() {
        
    }

    void OnDisable() {
        
    }

    public override void Action() {
        
    }

    public override void Release() {
        //activate all children
        for (int i = 0; i < _weaponIcons.Length; i++) {
            _weaponIcons[i].SetActive(true);
            
        }

    }

    public void MakeChoice(GameObject choice) {
        
        Sprite spr = choice.GetComponent<SpriteRenderer>().sprite;
        GetComponent<SpriteRenderer>().sprite = spr;
        wChanger.ChangeWeapon();
                
       
        //deactivate all children
        for (int i = 0; i < _weaponIcons.Length; i++) {
            _weaponIcons[i].SetActive(false);
            
        }

    }
}
