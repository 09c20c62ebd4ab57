/*
 * A plasma ball launched forward by one force at start and destroyed after 5 s. While the firebolt
 * level is 1, it fires bursts of bolts from four emitters. Anything it passes through is sent the
 * player's current plasma damage list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PassivePlasmaball : MonoBehaviour {

	public Transform emit1;
	public Transform emit2;
	public Transform emit3;
	public Transform emit4;

	public Transform bolt;

	bool boltsShot;

	/// <summary>
	/// Applied once through AddForce in Start.
	/// </summary>
	public int speed = 10000;

    void Awake()
    {
    }

	void Start () {
		Destroy(this.gameObject, 5f );
		rigidbody.AddForce(transform.forward * speed);
		boltsShot = false;
	}

	void Update () {

        // boltsShot stays true for the whole burst, so only one burst runs at a time. A new burst
        // starts right after the previous one ends, about every 0.4 s.
        if (PlayerPref.Instance.plasmaFireboltsLevel == 1 && !boltsShot)
			StartCoroutine("plasmaFire");
	}

	void OnTriggerEnter(Collider collision) {

		if (PlayerPref.Instance.plasmaLevel == 2) {
            // Every branch sends Player.Instance.PlasmaDamageData up the hierarchy of the touched
            // collider; objects without AddjustCurrentHealth ignore it.
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.DontRequireReceiver);
        } else if (PlayerPref.Instance.plasmaLevel == 1) {
            if (collision.gameObject.tag == "arenawall" || collision.gameObject.tag == "arenafloor") {
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.DontRequireReceiver);
            } else
                collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.DontRequireReceiver);
        } else {
            collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.PlasmaDamageData, SendMessageOptions.DontRequireReceiver);
        }
	}

	/// <summary>
	/// Fires bolts from emitters 1 to 4 in order, 0.1 s apart, and clears the flag 0.1 s after the
	/// fourth.
	/// </summary>
	IEnumerator plasmaFire(){
        
		boltsShot = true;
        
		Instantiate(bolt, emit1.position, emit1.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate(bolt, emit2.position, emit2.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate(bolt, emit3.position, emit3.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate(bolt, emit4.position, emit4.rotation);
		yield return new WaitForSeconds(0.1f);

		boltsShot = false;
        
	}
}
