/*
 * Destroys its object on the first frame in which MeteorSpawn reports no meteor present.
 */
using UnityEngine;

public class meteorImpact : MonoBehaviour {

	private int rolledNumber;

    void Update () {
        if (!MeteorSpawn.Instance.meteorPresent)
            Destroy(this.gameObject);
	}



}
