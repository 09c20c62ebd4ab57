/*
 * Slows the whole game to a tenth of normal speed while a Player-tagged collider is inside this
 * trigger, and restores full speed when it leaves.
 */
using UnityEngine;

public class timeZone : MonoBehaviour {

	public int distance;
	
	void Start () {
		distance = 10;
	}
	
    void OnTriggerEnter(Collider collider) {
        if (collider.gameObject.tag == "Player") {
            
            // timeScale is global, so every scaled timer and movement slows, not only the player.
            Time.timeScale = 0.1f;
        }
    }
    
    void OnTriggerExit(Collider collider) {
        if (collider.gameObject.tag == "Player") {
           
            Time.timeScale = 1f;
        }
    }
}
