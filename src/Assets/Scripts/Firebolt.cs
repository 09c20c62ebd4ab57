/*
 * Moves a fire projectile and resolves its hits. It flies straight until a collision. Walls
 * destroy it unless perk A is on, and the floor always does. Anything else receives the player's
 * damage data and refunds mana, more on a crit roll. The bolt then either ends or, with perk A,
 * bounces toward a random Enemy-tagged object. Perk D adds a chance of an area blast on each hit,
 * and a bolt lives at most three seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Firebolt : MonoBehaviour {

	
	public int speed = 10;
	public Transform boom;
	public Transform ContactBoom;
	public int level;
	public static Firebolt Instance;
	public List<int> damageData;

	private int rolledNumber;
	private int jumps;
	public GameObject[] gos;
	public GameObject chosenGO;
	public float travelTime;
	private bool foundTarget;

	void Awake() {
		Instance = this;
	}

	void Start () {
		foundTarget = false;
		travelTime = 0;
		// A value of 3 means straight flight; a hit with perk A sets it to 2, and Update then
		// calls Bounce every frame.
		jumps = 3;
		Destroy(gameObject, 3.0f);
	}
	
	void Update () {
		if (!UI.Instance.skillPause) {
		if (jumps == 3) {
				transform.position += transform.forward * Time.deltaTime * speed;
			} else {
				Bounce();
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.gameObject.tag == "arena" || collision.gameObject.tag == "arenawall")
		{
			if (PlayerPref.Instance.fireboltPerkA == 0) {
				Destroy();
			}
		} else if (collision.gameObject.tag == "firebolt") {
			// Touching another bolt puts this one back into straight flight.
			jumps = 3;
		} else if (collision.gameObject.tag == "arenafloor") {
			Destroy();
		} else if (collision.gameObject.tag != "arena" || collision.gameObject.tag != "arenafloor" || collision.gameObject.tag != "arenawall") {
			//Regular bonuses
			if (Player.Instance.rolledNumber < PlayerPref.Instance.FireboltcritChance) {
				//Destroy on crit bounce OR contact
				if (PlayerPref.Instance.fireboltPerkD == 1) {
					contactBoom();
				}
				
				//apply damage
				collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.damageData, SendMessageOptions.DontRequireReceiver);
				
				//MANA BACK ON CRIT
				PlayerPref.Instance.curMana += PlayerPref.Instance.fireboltManaBackOnCrit;
				// Resetting the timer and target makes the next Bounce pick a fresh enemy and
				// start its approach slowly.
				travelTime = 0;
				foundTarget = false;
				
				//Spread damage to next target
				if (PlayerPref.Instance.fireboltPerkA == 1) {
					jumps = 2;
				} else {
					Destroy();
				}
			} else {
				//Destroy on crit bounce OR contact
				if (PlayerPref.Instance.fireboltPerkD == 1) {
					contactBoom();
				}
				
				//apply damage
				collision.collider.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.damageData, SendMessageOptions.DontRequireReceiver);
				
				//MANA BACK ON HIT
				PlayerPref.Instance.curMana += PlayerPref.Instance.fireboltManaBackOnHit;
				travelTime = 0;
				foundTarget = false;
				
				//Spread damage to next target
				if (PlayerPref.Instance.fireboltPerkA == 1) {
					jumps = 2;
				} else {
					Destroy();
				}
			}
		}
	}
	
	
	//On Destroy
	private void Destroy() {
		Destroy(gameObject);
		// Destroy is deferred to the end of the frame, so the explosion still spawns at the bolt's
		// position.
		Instantiate(boom, transform.position, transform.rotation);
	}

	private void Bounce() {
		//Travel through next enemy
		if (travelTime < 1) {
			travelTime += Time.deltaTime;
		}
		
		gos = GameObject.FindGameObjectsWithTag("Enemy");
		
		if (!foundTarget) {
			if (gos.Length > 0) {
				chosenGO = gos[Random.Range(0, gos.Length)];
				foundTarget = true;
			} else {
				Destroy(gameObject);
			}
		}
		
		if (chosenGO) {
			// The fraction is travelTime / 10, capped near 0.1 after one second, so each frame
			// covers up to a tenth of the remaining distance.
			transform.position = Vector3.Lerp(transform.position, chosenGO.transform.position, travelTime / 10);
		} else {
			foundTarget = false;
		}
	}

	private void contactBoom() {
		// The roll is 1 to 99; below the contact-boom chance, every collider within 10 units gets
		// the small-boom damage data.
		int roll = Random.Range(1, 100);

		if (roll < PlayerPref.Instance.fireboltChanceForContactBoom) {
			Collider[] colliders = Physics.OverlapSphere(transform.position, 10f);
			
			foreach(Collider c in colliders) {
				c.SendMessageUpwards("AddjustCurrentHealth", Player.Instance.fireboltSmallBoom, SendMessageOptions.DontRequireReceiver);
			}
			
			Instantiate(ContactBoom, transform.position, transform.rotation);
		}
	}
}
