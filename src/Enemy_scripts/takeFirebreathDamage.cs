using UnityEngine;

public class takeFirebreathDamage : MonoBehaviour {

	public Transform firebreathPoint;
	public int range;

	// Use this for initialization
	void Start () {
		// Start overwrites any range set in the Inspector with 7.
		range = 7;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance(firebreathPoint.position, transform.position) > range ){
			
		}
	}


}
