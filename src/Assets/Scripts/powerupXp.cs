/*
 * Gives XP when the player comes within collectDistance of the collect transform. It also gives XP
 * when meteorCollectLevel is 1, a meteor is present and the meteor impact is that close to this
 * pickup. Either way it adds xpValue to curXP once and destroys itself.
 */
using UnityEngine;

public class powerupXp : MonoBehaviour {

	public Transform collect;
	public Transform player;
	public int xpValue = 50;
	public int collectDistance = 5;
	
	void Awake () {
		player = GameObject.FindWithTag ("Player").transform;
	}
	
	void Update () {
		
		if (Vector3.Distance (collect.position, player.position) < collectDistance) {

			PlayerPref.Instance.curXP = PlayerPref.Instance.curXP + xpValue;
			Destroy(gameObject);
			return;
		}
		
		// The value is refreshed after the player check, so a player pickup uses the previous
		// frame's value.
		if (PlayerPref.Instance.tornadoDoubleXPLevel == 1 && UI.Instance.tornadoChosen) {
			xpValue = 100;
		}
		else {
			xpValue = 50;
		}

		if (MeteorSpawn.Instance.meteorPresent && PlayerPref.Instance.meteorCollectLevel == 1) {

			Transform meteorPos = GameObject.FindWithTag ("meteorImpact").transform;

			if (Vector3.Distance (transform.position, meteorPos.position) < collectDistance) {
				PlayerPref.Instance.curXP = PlayerPref.Instance.curXP + xpValue;
				Destroy(gameObject);
			}

		}

	}

}
