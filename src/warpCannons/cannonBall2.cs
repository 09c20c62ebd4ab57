/*
 * Resolves hits by a ball from the second warp cannon. A hit on the Player damages them and sends
 * cannon2 back to its spawn to fire again. A landing on the arena during an active wave warps
 * cannon2 to the impact point and fires again. Objects tagged cannon are passed through.
 */
using UnityEngine;

public class cannonBall2 : MonoBehaviour {
	private Transform cannon2Transform;
	private Transform cannon2spawn;
	
	
	// Use this for initialization
	void Start () {
		cannon2Transform = GameObject.Find("cannon2(Clone)").transform;
		cannon2spawn = GameObject.Find("warpCannonSpawn2").transform;
	}
	
	
	private void OnTriggerEnter(Collider collider)
	{
		//hit the player
		if (collider.gameObject.tag == "Player")
		{
			
			
            Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.warpCannonDamage, 7);
			cannon2Transform.transform.position = cannon2spawn.position;
			cannon2.Instance.StartCoroutine("shoot");
			Destroy(gameObject);
			
		}
		//hit another cannon
		else if (collider.gameObject.tag == "cannon"){
			
			//do nothing
		}
		//hit the arena
		else
		{	
			
			
			// The warp and refire happen only while the wave is active; the ball itself is
			// destroyed either way.
			if (warpCannonPivot.Instance.activeWave)
			{
				cannon2Transform.transform.position = gameObject.transform.position;
				cannon2.Instance.StartCoroutine("shoot");
				
			}
			Destroy(gameObject);
		}
	}
	
}
