using UnityEngine;

public class blink : MonoBehaviour {
	
	public Transform blinkTo;
	public Transform player;
	private RaycastHit sight;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire2"))
		{
			Blink ();
		}
		
		Debug.DrawLine (player.position, blinkTo.position);
	
	}
	
	void Blink()
	{
		
	    RaycastHit hit;
		hit =new RaycastHit();
		
	    // Checks if there is anything in between  the gameobject "blinkTo" and the player.
	    if(Physics.Linecast(blinkTo.position, player.position, out hit))
		{
			// The line runs from blinkTo toward the player, so only a first hit on the object
			// named "blinkFrom" counts as clear.
			if(hit.collider.gameObject.name == "blinkFrom" )
			{
				print("can blink!");
			}
			else
			{
				print ("can not blink");
			}
		}

	}
}
