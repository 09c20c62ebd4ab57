/*
 * Resolves hits by a ball from the fourth warp cannon. A hit on the Player damages them and
 * returns cannon4 to its spawn marker to shoot again. An arena landing during an active wave
 * relocates cannon4 to the impact point before it shoots. Cannon-tagged colliders are skipped.
 */
using UnityEngine;

public class cannonBall4 : MonoBehaviour {
	private Transform cannon4Transform;
	private Transform cannon4spawn;
	
	
	// Use this for initialization
	void Start () {
		cannon4Transform = GameObject.Find("cannon4(Clone)").transform;
		cannon4spawn = GameObject.Find("warpCannonSpawn4").transform;
	}
	
	
	private void OnTriggerEnter(Collider collider)
	{
		//hit the player
		if (collider.gameObject.tag == "Player")
		{
			
            Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.warpCannonDamage, 7);
			cannon4Transform.transform.position = cannon4spawn.position;
			cannon4.Instance.StartCoroutine("shoot");
			Destroy(gameObject);
			
		}
		//hit another cannon
		else if (collider.gameObject.tag == "cannon"){
			
			//do nothing
		}
		//hit the arena
		else
		{	
			
			
			// Here cannon4 takes the ball's current position, so the next shot starts from
			// wherever this one landed.
			if (warpCannonPivot.Instance.activeWave)
			{
				cannon4Transform.transform.position = gameObject.transform.position;
				cannon4.Instance.StartCoroutine("shoot");
				
			}
			Destroy(gameObject);
		}
	}
	
}
