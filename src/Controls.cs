/*
 * Turns a fresh touch into a shot. It plays the current weapon's fire sound, moves the reticle
 * under the finger in the UI camera's space and, only if the weapon's Fire() returns true, casts a
 * ray from the main camera. Dynamite and grenade weapons, picked by GameObject name, throw a
 * physics prefab toward the ray's hit point through MouseFire. Any other weapon acts at once on
 * whatever the ray hits, according to its tag.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
	public GameObject reticle;
	public Camera UICam;
	public Weapon _currentWeapon;
	public GameObject dynamite;
	public GameObject grenades;
    public AudioSource aSource;
	
	
	private RaycastHit hit;
	private Ray ray;

	private Vector3 lastFrame;


	void Start()
	{
		
	}

	void Update()
	{	
        TouchControls();
	}

    void TouchControls() {
        
        // Only touch zero is read, and only in the frame it begins, so a held or second finger
        // fires nothing.
        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) {
            
            // The fire sound plays on every tap, even when Fire() refuses the shot, unless sound
            // effects are off.
            if (!SoundManager.instance.disableSFX) {
                aSource.clip = _currentWeapon.fireSound;
                aSource.Play();
            }
            
            Vector3 leftTouch = UICam.ScreenToWorldPoint(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0));
            
            reticle.transform.position = new Vector3(leftTouch.x, leftTouch.y, UICam.transform.position.z+1);

            if (_currentWeapon.Fire()) {
                ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0f));
                // This is an exact name match, so a weapon object with any other name, even a
                // renamed copy, falls through to the raycast branch.
                if (_currentWeapon.name == "Weapon_Dynamite") {
                    MouseFire(dynamite, ray);
                }
                else if (_currentWeapon.name == "Weapon_Grenades") {
                    MouseFire(grenades, ray);
                }
                else if (Physics.Raycast(ray, out hit)) {
                    if (hit.collider.CompareTag("Enemy")) {
                        hit.collider.GetComponent<Enemy>().Hit(_currentWeapon.stats._damage);
                    }
                    // The tag checks are separate ifs, but a collider has one tag, so at most one
                    // of them acts per hit.
                    if (hit.collider.CompareTag("Destructable")) {
                        hit.transform.gameObject.GetComponent<Destructables>().Explode();
                    }
                    if (hit.collider.CompareTag("Throwable")) {
                        Debug.Log("Hit Throwable"); 
                        hit.collider.GetComponent<Throwable>().Hit();
                    }
                    
                    Debug.Log("We've hit: " + hit.transform.gameObject.name);
                }
            }
        }

    }



	void MouseControls()
	{
        Vector3 touchPos = UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,0));
        
		//Moving the reticle
		reticle.transform.position = new Vector3(touchPos.x,touchPos.y, UICam.transform.position.z+1);

        // Unlike the touch path, the reticle follows the cursor every frame and a shot fires on
        // button release; a Throwable here adds 10 points and is hidden instead of receiving
        // Hit().
        if (Input.GetMouseButtonUp(0) && _currentWeapon.Fire()) {
            ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            Debug.DrawRay(ray.origin, ray.direction, Color.red, 10f);
            if (_currentWeapon.name == "Weapon_Dynamite") {
                MouseFire(dynamite, ray);
            }
            else if (_currentWeapon.name == "Weapon_Grenades") {
                MouseFire(grenades, ray);
            }
            else if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.CompareTag("Enemy")) {
                    hit.collider.GetComponent<Enemy>().Hit(_currentWeapon.stats._damage);
                }
                Debug.Log("Weve hit: " + hit.transform.gameObject.name);
                if (hit.collider.CompareTag("Destructable")) {
                    hit.transform.gameObject.GetComponent<Destructables>().Explode();
                }
                if (hit.collider.CompareTag("Throwable")) {

                    Debug.Log("Hit Throwable");
                    InGameUI.instance.SetPoints(InGameUI.instance.GetPoints() + 10);
                    hit.transform.gameObject.SetActive(false);
                }
            }
        }
	}



	void MouseFire(GameObject ObjToInstantiate, Ray ray)
	{
		// The ray is cast again here; if it hits nothing, no projectile is spawned, although
		// Fire() has already returned true.
		if (Physics.Raycast(ray, out hit))
		{
			Debug.DrawLine(transform.position, hit.point);
			GameObject dynamite_clone = Instantiate(ObjToInstantiate, transform.position, Quaternion.identity) as GameObject;
			
			dynamite_clone.transform.LookAt(hit.point);
			
			// The clone spawns at this object's position, faces the hit point and is launched
			// straight at it at 20 units per second; the prefab must carry a Rigidbody.
			dynamite_clone.rigidbody.velocity = dynamite_clone.transform.forward * 20;
		}
	}
}
