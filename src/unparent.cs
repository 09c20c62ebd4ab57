/*
 * Once its object has no parent, detaches its children as physics bodies with trails and
 * colliders, then destroys the object.
 */
using UnityEngine;

public class unparent : MonoBehaviour {
	private bool unparented;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.parent == null)
		{
			if(unparented == false){
				Unparent();
			}
		}
	}
	
	void Unparent(){
		unparented = true;
		// Unity destroys objects at frame end, so the children are still reachable below.
		Destroy(gameObject);
		for(int x = 0; x < 5; x++){
			foreach(Transform t in transform)
			{
			    t.parent = null;
				t.gameObject.AddComponent("trail");
				t.gameObject.AddComponent("Rigidbody");
				t.gameObject.AddComponent("BoxCollider");
				BoxCollider bc = t.gameObject.GetComponent("BoxCollider") as BoxCollider;
			}
		}
		Destroy(gameObject, 5);
	}
}
