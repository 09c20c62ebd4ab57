/*
 * A meteor that is shot downward and, on its first hit, damages everything in a sphere, spawns its
 * explosion effects and breaks into loose debris. It reads its damage from
 * MeteorSpawn.Instance.damageData and clears MeteorSpawn's meteorPresent flag on impact.
 */
using UnityEngine;

public class breakableMeteor : MonoBehaviour {

    public Transform boom;
    public Transform MEGAboom;
    public Transform DOTzone;

	public static breakableMeteor Instance;

    public int damage;
    public int blastRadius;
    public int critDamage;
    public int critMultiplier;
    public int critChance;
    private int rolledNumber;

    public GameObject[] gos;
	
	void Awake () 
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {

	    // Perk D doubles the blast radius from 10 to 20.
	    if (PlayerPref.Instance.meteorPerkD == 1)
            blastRadius = 20;
        else
            blastRadius = 10;

	    rigidbody.AddForce(0, -1800f, 0);

	}

	void Update () {
	
	}

	void OnCollisionEnter() {

		Collider[] hitColliders = Physics.OverlapSphere(transform.position, blastRadius);

		foreach (Collider hit in hitColliders) {
			// Sent once per collider found, so an object with several colliders inside the sphere
			// receives it more than once.
			hit.SendMessageUpwards("AddjustCurrentHealth", MeteorSpawn.Instance.damageData, SendMessageOptions.DontRequireReceiver);

		}

        if (PlayerPref.Instance.meteorPerkC == 1)
            Instantiate(DOTzone, transform.position, transform.rotation);

        if (PlayerPref.Instance.meteorPerkD == 1)
            Instantiate(MEGAboom, transform.position, transform.rotation);
        else
		    Instantiate(boom, transform.position, transform.rotation);

		MeteorSpawn.Instance.meteorPresent = false;
		Unparent();

		// A trigger collider no longer raises OnCollisionEnter, so the impact runs only once.
		collider.isTrigger = true;
	}

	private void Unparent() {

		// Each child handled is detached, so later passes see only the children still attached.
		// Each detached child gets layer 8, a trail1 script, a BoxCollider and a Rigidbody.
		for (int i = 0; i < 4; i++) {
			foreach (Transform child in transform)
			{
			    child.parent = null;

			    child.gameObject.layer = 8;
			    child.gameObject.AddComponent("trail1");
			    child.gameObject.AddComponent("BoxCollider");
			    child.gameObject.AddComponent("Rigidbody");
			}
		}

	    Destroy(this.gameObject, 5f );

	}
}
