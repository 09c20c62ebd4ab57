/*
 * Damages the player on trigger contact: any collider tagged Player loses ArenaMaster's
 * roamingBallDmg through Player's health method.
 */
using UnityEngine;

public class roamingBallDamage : MonoBehaviour {



	// Use this for initialization
	void Start () 
    {
		
	}
	
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            
            Player.Instance.AddjustCurrentHealthPlayer(-(ArenaMaster.Instance.roamingBallDmg), 12);
        }
    }
}
