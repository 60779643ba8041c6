/*
 * Applies the weapon shown in WeaponSprite to Controls: the sprite's name picks an index into
 * weapons and reticles, that reticle is shown and the others hidden, and the weapon and its
 * Reticle are assigned to the control. Both arrays must therefore follow the order colt,
 * double_barrel_shotgun, double_pistol, dynamite, grenades, rifle, shotgun, uzi at indices 0 to 7.
 */
using UnityEngine;

public class WeaponChanger : MonoBehaviour {

	public Controls control;

	public ExpandingMenu weaponMenu;

	public SpriteRenderer WeaponSprite;

	public Weapon[] weapons;

	public GameObject[] reticles;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ChangeWeapon(){

		if (weapons != null) {

            // A sprite name not listed matches no case, so the current weapon and reticles stay as
            // they were; an array shorter than the chosen index throws IndexOutOfRangeException.
            switch (WeaponSprite.sprite.name)
            {
                case "colt":

                    ActivateReticle(0);

                    control._currentWeapon =  weapons[0];
                    control.reticle = weapons[0].Reticle;
                    break;

                case "double_barrel_shotgun":

                    ActivateReticle(1);

                    control._currentWeapon = weapons[1];
                    control.reticle = weapons[1].Reticle;
                    break;

                case "double_pistol":

                    ActivateReticle(2);

                        control._currentWeapon = weapons[2];
                        control.reticle = weapons[2].Reticle;
                        break;

                case "dynamite":

                    ActivateReticle(3);

                        control._currentWeapon = weapons[3];
                        control.reticle = weapons[3].Reticle;
                        break;

                case "grenades":

                    ActivateReticle(4);

                        control._currentWeapon = weapons[4];
                        control.reticle = weapons[4].Reticle;
                        break;

                case "rifle":

                    ActivateReticle(5);

                        control._currentWeapon = weapons[5];
                        control.reticle = weapons[5].Reticle;
                        break;

                case "shotgun":

                    ActivateReticle(6);

                        control._currentWeapon = weapons[6];
                        control.reticle = weapons[6].Reticle;
                        break;

                case "uzi":

                    ActivateReticle(7);

                        control._currentWeapon = weapons[7];
                        control.reticle = weapons[7].Reticle;
                        break;
            }
		}
	}

    void ActivateReticle(int reticleID)
    {
        // Every reticle is set on each call, so exactly one stays active when reticleID is in
        // range, and an out-of-range id hides all of them.
        for (int i = 0; i < reticles.Length; i++ )
        {
            if (i == reticleID)
            {
                reticles[i].SetActive(true);
            }
            else reticles[i].SetActive(false);
        }
    }

}
