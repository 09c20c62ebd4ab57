/*
 * Zone that removes 50 mana per second from the player while within 10 units, for its 20-second
 * life. During meteor casting, meteor mana-immunity level 1 stops the drain and level 2 restores
 * 30 per second.
 */
using UnityEngine;

public class shockZone : MonoBehaviour {

	public Transform player;
	public int damage;
	public int distance;
	public int manaBurn;

	void Start () {
		damage = 5;
		distance = 10;
		manaBurn = 50;
		player = GameObject.FindWithTag("Player").transform;
		Destroy(this.gameObject, 20);
	}
	
	void Update () {
		if(PlayerPref.Instance.meteorManaImmuneLevel == 1 && MeteorSpawn.Instance.castingMeteor){
			manaBurn = 0;
		} else if (PlayerPref.Instance.meteorManaImmuneLevel == 2 && MeteorSpawn.Instance.castingMeteor){
			manaBurn = -30;
		} else {
			manaBurn = 50;
		}
		
		if(Vector3.Distance(transform.position, player.position) < distance){
			PlayerPref.Instance.curMana -= Time.deltaTime * manaBurn;
		}
	}
	void checkDistance(){
		}
}
