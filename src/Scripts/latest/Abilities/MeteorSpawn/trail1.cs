/*
 * Uses the same timing as trail, but also loads the "trail1" prefab from Resources and parents the
 * copy to this object, so the copy follows the debris.
 */
using UnityEngine;
using System.Collections;

public class trail1 : MonoBehaviour {

	public GameObject trails;
	private int despawntime;

	void Start () {

		// Gives 4, 5 or 6, because integer Range excludes its upper bound.
		despawntime = Random.Range(4, 7);
		trails = (GameObject) Instantiate(Resources.Load("trail1"), transform.position, transform.rotation);
		trails.transform.parent = transform;
		StartCoroutine("triggerON");
		Destroy(this.gameObject, 10f);
	}

	IEnumerator triggerON() {

		collider.isTrigger = false;
		yield return new WaitForSeconds(despawntime);
		collider.isTrigger = true;

	}
}
