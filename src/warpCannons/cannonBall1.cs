/*
 * Resolves hits by a ball from the first warp cannon. If the ball strikes the Player, it deals
 * warpCannonDamage, sends the cannon1 clone back to its spawn marker and starts its shoot
 * coroutine again. If it lands on the arena during an active wave, the cannon warps to the landing
 * point and fires from there. Hits on objects tagged cannon leave the ball alive.
 */
using UnityEngine;

public class cannonBall1 : MonoBehaviour {
    private Transform cannon1Transform;
    private Transform cannon1spawn;
	

	// Use this for initialization
	void Start () {
        // Both lookups go by scene object name, so the cannon clone and its spawn marker must
        // already exist when the ball starts, or .transform throws on the null result.
        cannon1Transform = GameObject.Find("cannon1(Clone)").transform;
        cannon1spawn = GameObject.Find("warpCannonSpawn1").transform;
	}


    private void OnTriggerEnter(Collider collider)
    {
        //hit the player
        if (collider.gameObject.tag == "Player")
        {
           
            
            Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.warpCannonDamage, 7);
            cannon1Transform.transform.position = cannon1spawn.position;
			cannon1.Instance.StartCoroutine("shoot");
            Destroy(gameObject);
            
        }
        //hit another cannon
        else if (collider.gameObject.tag == "cannon"){

            //do nothing
        }
            //hit the arena
        else
        {


			// Once warpCannonPivot clears activeWave at the end of the wave, landing balls are
			// only removed and the cannon stays where it is.
			if (warpCannonPivot.Instance.activeWave)
            {
                cannon1Transform.transform.position = gameObject.transform.position;
				cannon1.Instance.StartCoroutine("shoot");
                
            }
            Destroy(gameObject);
        }
    }

}
