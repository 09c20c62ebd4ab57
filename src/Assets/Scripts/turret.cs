using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Stationary enemy. While the player is within Range it turns toward them and fires from each gun
/// in turn. Otherwise it scans in place.
/// </summary>
public class turret : MonoBehaviour {

	public Transform shockwave;

	//connections
	public Transform turretHolder;
	public Transform player;
	public Transform playerLookAt;
	public Transform damageTextSpawn;

	//meteor
	public bool meteorRange;
	
	//ignite
	public bool igniteRange;
	public bool takingIgniteDamage;
	
	public bool targeted;
	public Transform boom;

	//instance class
	public static turret Instance;
	
	//health bar info
	public float healthBarLength;
	public damageText DamageText;
	public critText CritText;
	
	////////targeting///////
	public int Range = 30;
	public int FlameRange = 20;

	///////Flamethrower config////////
	public Transform lineCheck;
	public ParticleSystem Flame;
	public bool flamethrowerON;

	///////Gun config/////////
	public float rateOfFire;
	public Transform projectile;
	public Transform leftGun;
	public Transform rightGun;
	public bool turretActive;
	public int normalAttackSpeed = 2;

	//mana for killing buff
	public int manaBurned;

	//stats
	public int attackSpeed;
	public int XPvalue = 10;
	public int damage = 20;
	public float cooldown = 1;	//default cooldown time in seconds
	public float curHealth;
	public int maxHealth;

	#region Firebreath Variables
	///Firebreath Variables
	public Transform firebreathPoint; //firebreath hit spot
	public int firebreathRange; //firebreath length + wideness from player look at point
	public bool takingFirebreathDamage;
	public bool firebreathRangeBool;
	public bool takingFirebreathIgnitedPillarDamage;
	#endregion

	#region Grasp Tornado ability
	///Grasp Tornado attack & damage
	public bool tornado1Range;
	public bool tornado2Range;
	public bool tornado3Range;
	public bool takingTornadoDamage;
	#endregion

	#region Scorched Pillar ability
	///Scorched Pillar
	public bool pillarRange; //scorched pillar damage zone
	#endregion

	private NavMeshAgent Navigator;

	private bool rolledForStun;	//makes sure turret only rolls for stun once

	public float attackTimer;
	private bool canAttack;		//whether mob can attack or not

	//meteor spell hit register
	private bool meteorHitOnce;

	//enchant variables
	#region Enchants variables
	public Transform enchantSpot;

	//mana burner
	private bool isManaBurner;
	public Transform manaBurnGraphic;
	public Transform manaBurnZone;

	//extra speed
	private bool isExtraSpeed;
	public Transform extraSpeedGraphic;
	public Transform slowZone;

	//enforcer
	private bool isEnforcer;
	public Transform enforcerGraphic;
	public Transform damageZone;

	//overloaded
	public Transform overloadedGraphic;
	private bool isoverloaded;
	#endregion

	private List<string> enchants = new List<string>();

	/// <summary>
	/// The flame particles are stopped immediately, so they play only when started elsewhere.
	/// </summary>
	void Awake(){
		player = GameObject.FindWithTag("playerTakeDamage").transform;
		Flame.Stop ();
		canAttack = true;

		Instance = this; //creates a local instance of the class
		targeted = false; //not being targeted by players mouse at start
		takingIgniteDamage = false;

		meteorRange = false; //not in meteor aoe damage radius

		playerLookAt = GameObject.FindWithTag("playerTakeDamage").transform;
		healthBarLength = Screen.width/3;
	}

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("playerTakeDamage").transform;
		// Counted in Start and uncounted in Killed.
		ArenaMaster.Instance.mobsSpawned += 1;
		rateOfFire = 1;
		turretActive = false;
		damage = 10;
		flamethrowerON = false;
		maxHealth = ArenaMaster.Instance.spawnerHP;
		curHealth = maxHealth;
		attackSpeed = normalAttackSpeed;
	
	}
	
	void OnMouseOver(){
		targeted = true; //has been targeted to show health bar
	}
	
	void OnMouseExit(){
		targeted = false; //no longer being targeted
	}
	
	void OnGUI(){
		//when mouse is over object it shows a health bar
		if(targeted == true){
			GUI.Box(new Rect(Screen.width/2-(healthBarLength/2),10,healthBarLength,20),curHealth + "", UI.Instance.enemyHealthbar);
		}
	}

	void FixedUpdate () {
		
		// Returns true for any distance up to Range. The FlameRange branch gives the same result.
		if(CanAttackTarget() == true){
			//look towards player
			Quaternion rotation = Quaternion.LookRotation(player.position - transform.position, Vector3.up);
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the turn rate is
			// steady.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);

			// turretActive prevents overlapping volleys. With rateOfFire 1, the turret fires left
			// at 1 second and right at 2, then repeats.
			if(turretActive == false){
				StartCoroutine("Attack");
			}
		}
		else{
			Scan();
		}
	}

	void Update(){
		
		// Same formula as the boomer's bar: 0 at zero health, full width at full health.
		healthBarLength = Screen.width/3 / (maxHealth/curHealth);
		
	}
	
	void LateUpdate(){
		//turret destruction
		if(curHealth == 0){	//if health bar is down to 0
			StartCoroutine("Killed");
		}
	}

	/// <summary>
	/// damageData[0] is the signed change, clamped to 0..maxHealth. [1] is the crit flag. There is
	/// no spell tag or immunity here.
	/// </summary>
	public void AddjustCurrentHealth(List<int> damageData){
		curHealth += damageData[0];
		
		if(curHealth < 0){ //if cur health in negative side
			curHealth = 0; //set cur health to 0
		}
		if(curHealth > maxHealth){
			curHealth = maxHealth;
		}
		
		//display combat text
		DisplayDamage(damageData[0],damageData[1]);
	}

	void DisplayDamage(int damage, int critBinary){
		if(critBinary == 0){
			DamageText.damage = (-damage) + ""; //+ "" casts it to a string
			Instantiate(DamageText,damageTextSpawn.position, damageTextSpawn.rotation);
		}
		else{
			CritText.damage = (-damage) + ""; //+"" casts it to a string	
			Instantiate(CritText,damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}

	#region Destroyed, if destroyed then boom
	//if destroyed, then boom
	IEnumerator Killed() {
		ArenaMaster.Instance.mobsSpawned -= 1;
		
		Instantiate(boom, transform.position, transform.rotation);
		UI.Instance.killCount += 1;
		// Credits come from ArenaMaster, while XP uses this turret's own XPvalue.
		PlayerPref.Instance.credits += ArenaMaster.Instance.spawnerCreditValue;
		PlayerPref.Instance.curXP += XPvalue;

		// Destroys turretHolder rather than this object.
		Destroy(turretHolder.gameObject);

		yield return new WaitForSeconds(1);
		
	}
	#endregion

	IEnumerator Attack(){
		turretActive = true;

		yield return new WaitForSeconds(rateOfFire);
		//shoot out and handle projectile
		Instantiate (shockwave, leftGun.position, leftGun.rotation);
		Instantiate(projectile, leftGun.position, leftGun.rotation);

		yield return new WaitForSeconds(rateOfFire);
		Instantiate (shockwave, rightGun.position, rightGun.rotation);
		Instantiate(projectile, rightGun.position, rightGun.rotation);

		turretActive = false;
	}

	#region Parts that come off when destroyed
	//Find childs of the turret which act as the body parts, and break them off
	void Unparent(){
		foreach (Transform child in transform) {
			child.parent = null;
			child.gameObject.AddComponent("trail");
			child.gameObject.AddComponent("BoxCollider"); //add rigidbody and boxcollider to debree, or child model
			child.gameObject.AddComponent("Rigidbody");

		}
		Destroy (gameObject, 5);
	}
	#endregion

	/// <summary>
	/// Distances are measured from lineCheck, not from the turret's pivot.
	/// </summary>
	bool CanAttackTarget(){
		//if too far, dont attack
		if(Vector3.Distance(lineCheck.position, player.position) > Range){
			return false;
		}
		
		//flamethrower when close
		else if(Vector3.Distance(lineCheck.position, player.position) < FlameRange){
			return true;
		}
		
		//clear on its own so beam can catch up
		else{
			return true;
		}
	}

	void Scan () {
		Flame.Stop ();
		if(UI.Instance.skillPause == false){
			// 0.4 degrees per physics step around world Y, so the scan speed does not depend on
			// frame rate.
			transform.Rotate(0, .4f, //rotate all axises
				0, Space.World);			//move rotational speed in Y axis
		}
	}
}
