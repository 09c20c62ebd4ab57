/*
 * A damage-free meteor that is pushed downward when it starts. On its first collision it spawns
 * the boom effect, breaks into debris carrying trail1 scripts, and is destroyed five seconds
 * later.
 */
using UnityEngine;

public class breakableMeteorMenu : MonoBehaviour {

    public Transform boom;
	public static breakableMeteor Instance;

	void Start () {

	    rigidbody.AddForce(0, -1800f, 0);

	}

	void OnCollisionEnter() {

	    Instantiate(boom, transform.position, transform.rotation);

		Unparent();

		// Trigger colliders raise no collision events, so the impact happens only once.
		collider.isTrigger = true;
	}

	private void Unparent() {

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
