using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps its yaw facing the player and fires one ball two seconds after starting.
/// </summary>
public class cannon1 : MonoBehaviour {
	public static cannon1 Instance;
	//cannon ball projectile
	public Transform projectile;
	public Transform pivot;
	public Transform cannonShoot;
	private bool shot;
	//tag for the player within the cell
	private Transform player;

	void Awake(){
		// If several cannon1 exist, Instance points at the last one to wake.
		Instance = this;
	}

	void Start () 
	{
		//gets the transform of the player, found by the tag
		player = GameObject.FindWithTag("playerTakeDamage").transform;
		// A GameObject tagged "playerTakeDamage" must exist by Start, or reading its transform
		// throws.
		StartCoroutine("shoot");
	}
	//follows the player constantly by rotating the gun at the point that it's been spawned towards the player
	void FixedUpdate () 
	{
		//going towards the player
		transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
	}
	
	/// <summary>
	/// Fires once only. The force uses this object's forward, which stays level because LookAt aims
	/// at the player's x and z at the cannon's own height.
	/// </summary>
	IEnumerator shoot()
	{
		yield return new WaitForSeconds(2f);
		//this instantiates the projectile from the case current objects position and rotation where the cannon is 
		Transform firedBall = Instantiate(projectile, cannonShoot.position, cannonShoot.rotation) as Transform;
		//this adds the force to the projectile that has been instantiated. the projectile itself doesn't have a force but
		//does have a rigidbody, so can be pushwn
		firedBall.rigidbody.AddForce(transform.forward * 3000);
	}
}
