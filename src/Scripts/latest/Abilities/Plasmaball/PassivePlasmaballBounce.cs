/*
 * A plasma ball that is pushed forward during its first 0.2 s of unpaused play, then spawns boom
 * and is destroyed 5 s after waking.
 */
using UnityEngine;

public class PassivePlasmaballBounce : MonoBehaviour {

	public Transform boom;
	
	public int speed = 10000;

	private float forceTime;

    void Awake()
    {
        Invoke("Destroy", 5f);
    }

	void Start () {
		forceTime = 0.2f;
	}

	void Update () {

		// While UI skillPause is set, the timer stops and no force is added.
		if (!UI.Instance.skillPause)
			forceTime -= Time.deltaTime;

		if (!UI.Instance.skillPause && forceTime >= 0)
			addForce();
	}

	void addForce() {

		rigidbody.AddForce(transform.forward * 300f);

	}

    /// <summary>
    /// Called by name through Invoke in Awake.
    /// </summary>
    private void Destroy(){
        Instantiate(boom, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
}
