/*
 * A debris piece that stays solid for 4, 5 or 6 whole seconds, then becomes a trigger, and is
 * destroyed after 10 s.
 */
using UnityEngine;
using System.Collections;

public class trail : MonoBehaviour {

    public GameObject trails;
    private int despawntime;

	void Start () {

	    // Integer Range excludes its upper bound, so 7 never comes up.
	    despawntime = Random.Range(4, 7);
	    StartCoroutine("triggerON");
	    Destroy(this.gameObject, 10f);
	}

	IEnumerator triggerON() {

	    collider.isTrigger = false;
	    yield return new WaitForSeconds(despawntime);
	    collider.isTrigger = true;

	}
}
