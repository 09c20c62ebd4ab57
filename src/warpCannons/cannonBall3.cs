/*
 * Resolves hits by a ball from the third warp cannon. A hit on the Player costs warpCannonDamage
 * and resets cannon3 to its spawn marker before it fires again. An arena landing during an active
 * wave moves cannon3 to the ball and fires again. Balls ignore anything tagged cannon.
 */
using UnityEngine;

public class cannonBall3 : MonoBehaviour {
	private Transform cannon3Transform;
	private Transform cannon3spawn;
	
	
	// Use this for initialization
	void Start () {
		cannon3Transform = GameObject.Find("cannon3(Clone)").transform;
		cannon3spawn = GameObject.Find("warpCannonSpawn3").transform;
	}
	
	
	private void OnTriggerEnter(Collider collider)
	{
		//hit the player
		if (collider.gameObject.tag == "Player")
		{
			
            Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.warpCannonDamage, 7);
			cannon3Transform.transform.position = cannon3spawn.position;
			cannon3.Instance.StartCoroutine("shoot");
			Destroy(gameObject);
			
		}
		//hit another cannon
		else if (collider.gameObject.tag == "cannon"){
			
			//do nothing
		}
		//hit the arena
		else
		{	
			
			
			// This branch catches every tag other than Player and cannon, so any other collider
			// counts as the arena.
			if (warpCannonPivot.Instance.activeWave)
			{
				cannon3Transform.transform.position = gameObject.transform.position;
				cannon3.Instance.StartCoroutine("shoot");
				
			}
			Destroy(gameObject);
		}
	}
	
}
