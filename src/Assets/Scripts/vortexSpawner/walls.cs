/*
 * Damages the player by ArenaMaster's wallsDamage when any collider tagged Player touches this
 * trigger.
 */
using UnityEngine;

public class walls : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            Player.Instance.AddjustCurrentHealthPlayer(-(ArenaMaster.Instance.wallsDamage), 8);
        }
    }
}
