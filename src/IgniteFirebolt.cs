/*
 * Bolt pushed forward at spawn that lives at most 2 seconds; on collision it rolls a 50 percent
 * crit, sends a three-int list (damage, crit flag, 1) to non-Player targets, then detaches its
 * children and spawns boom.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class IgniteFirebolt : MonoBehaviour {

	public Transform boom;
	public int damage;
	public int level;
	public int speed = 3000;
	public static IgniteFirebolt Instance;
	public List<int> damageData;
	public Transform force;
	public int critMultiplier;
	public int critChance;
	private int rolledNumber;


	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		rigidbody.AddForce(transform.forward * speed);
		critChance = 50;
		critMultiplier = 2;
		Destroy(gameObject, 2f);
	}

	void Update () {
		// Damage is re-rolled every frame from level, so the value at impact comes from the last
		// frame.
		damage = DetermineDamage(level);

	
	}

	void OnCollisionEnter(Collision collision){
		rolledNumber = Random.Range(0, 100);
		

		
		if(rolledNumber < critChance){
			// With critMultiplier 2, a -12 roll hits for -24.
			int critDamage = damage * critMultiplier;
			
			damageData.Add(critDamage);
			damageData.Add(1);
			//- code wether popping particle should play
			damageData.Add(1);
			
			if (collision.gameObject.tag != "Player"){
				collision.collider.SendMessageUpwards ("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
			}
			
			Destroy();
		}
		else{
			damageData.Add(damage);
			damageData.Add(0);
			damageData.Add(1);
			
			if (collision.gameObject.tag != "Player"){
				collision.collider.SendMessageUpwards ("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
			}
			
			Destroy();
		}
	}
	
	private void Destroy(){
		// Destroy is deferred to the end of the frame, so children can still be detached and boom
		// placed at the bolt's position; detaching keeps them from being destroyed with it.
		Destroy(this.gameObject); foreach (Transform child in transform.Cast<Transform>().ToList()) {
			child.parent = null;
			child.gameObject.AddComponent("fireboltUnparentDestroy");

		}
		Instantiate(boom, transform.position, transform.rotation);


	}

	/// <summary>
	/// Each level maps to a pair of negative bounds, and any level not listed uses the default.
	/// </summary>
	int DetermineDamage(int level){
		switch(level){
			
		case 2:
			return Random.Range(-10, -11);
		case 3:
			return Random.Range(-12, -13);
		case 4:
			return Random.Range(-13, -14);
		case 5:
			return Random.Range(-14, -15);
		case 6:
			return Random.Range(-15, -16);
		case 7:
			return Random.Range(-17, -18);
		case 8:
			return Random.Range(-19, -20);
		case 9:
			return Random.Range(-21, -22);
		case 10:
			return Random.Range(-23, -24);

		case 11:
			return Random.Range(-25, -26);


		default:
			return	Random.Range(-6, -10);
		}
	}




}
