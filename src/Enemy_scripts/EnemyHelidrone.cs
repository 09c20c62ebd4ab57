/*
 * Flying enemy that turns toward the player each frame, fires a projectile once per rateOfFire
 * whenever a line from lineCheck reaches a Player-tagged collider first, and takes damage by
 * polling the Ignite, Firebreath and MeteorSpawn singletons. Each timed effect uses a flag set
 * when its coroutine starts and cleared after its wait, so it repeats at most once per interval.
 * LateUpdate kills it when health reaches exactly 0, which the clamp in AddjustCurrentHealth can
 * produce, and Killed undoes the mobsSpawned increment made in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyHelidrone : MonoBehaviour {
	public int maxHealth = 150;
	public int XPvalue = 10;
	public int damage = -5;
	public float curHealth = 150f;
	public float cooldown = 1f;
	public Transform player;
	public Transform damageTextSpawn;
	public Transform powerupHP;
	public Transform powerupMANA;
	public Transform powerupXP;
	public Transform powerupSpawn;
	public Transform lineCheck;
	public Transform projectile;
	public bool meteorRange;
	private Transform chosenPowerup;
	public bool willDrop;
	public bool igniteRange;
	public bool takingIgniteDamage;
	public bool targeted;
	public bool cannonShot;
	public ParticleSystem boom;
	public static EnemyHelidrone Instance;
	public int dropChance;
	public int rolledNumber;
	public float healthBarLength;
	public TextMesh DamageText;
	public float attackTimer;
	private bool canAttack;
	public float rateOfFire;
	public Transform firebreathPoint;
	public int firebreathRange;
	public bool takingFirebreathDamage;
	public bool firebreathRangeBool;
	private bool meteorHitOnce;

	// Use this for initialization

	void Awake () {
		ArenaMaster.Instance.mobsSpawned++;
		canAttack = true;
		Instance = this;
		targeted = false;
		cannonShot = false;
		takingIgniteDamage = false;
		meteorRange = false;
		healthBarLength = Screen.width / 3;
		dropChance = 50;
		// The drop roll is made once at spawn: values 1 to 99, of which 1 to 49 are below
		// dropChance 50.
		rolledNumber = Random.Range(1,100);
	}
	void Start () {

		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		firebreathRange = 7;

		rateOfFire = 1f;

		player = GameObject.FindWithTag("playerTakeDamage").transform;

	}

	void OnMouseOver(){
		targeted = true;
	}
	void OnMouseExit(){
		targeted = false;
	}
	void OnGUI() {
		if(targeted){
			GUI.Box(new Rect(Screen.width - healthBarLength, 10, healthBarLength, 20),
			        curHealth + "/" + maxHealth);
		}
	}

	
	// Update is called once per frame
	void Update () {
		transform.LookAt(player);

		if(rolledNumber < dropChance){
			willDrop = true;
		}


		if(canShoot() && !cannonShot){
			StartCoroutine("shootCannon");
		}
		//- firebreath detection
		float tempDistance = Vector3.Distance(firebreathPoint.position, transform.position);
		firebreathRangeBool = tempDistance < firebreathRange;

		// With a 900 pixel screen and 75 of 150 health, 300 / 2 gives a 150 pixel bar.
		healthBarLength = Screen.width / 3 / (maxHealth / curHealth);

		tempDistance = Vector3.Distance(transform.position, player.position);
		if(tempDistance < 7f && canAttack){
			StartCoroutine("Attack");
		}

		tempDistance = Vector3.Distance(transform.position, player.position);
		igniteRange = tempDistance < 20f;

		if(igniteRange && Ignite.Instance.igniteOn && !takingIgniteDamage){
			StartCoroutine("takeIgniteDamage");
		}

		// LateUpdate records meteorRange while a meteor exists; when MeteorSpawn.meteorPresent
		// turns false, the last recorded range decides the single 20 damage hit.
		if(meteorRange && !MeteorSpawn.Instance.meteorPresent && !meteorHitOnce){
			AddjustCurrentHealth(-20);
			meteorHitOnce = true;
		}
	}

	void LateUpdate()
	{
		if(curHealth == 0f){
			Killed();
		}
	
		//- meteor impact detection
		if(MeteorSpawn.Instance.meteorPresent){
			meteorHitOnce = false;
			Transform meteorImpact = GameObject.FindWithTag("meteorImpact").transform;
			meteorRange = Vector3.Distance(transform.position, meteorImpact.position) < 20f;
		}


		if(Firebreath.Instance.castingFireBreath && firebreathRangeBool && !takingFirebreathDamage){
			StartCoroutine("takeFirebreathDamage");
		}
		
	}

	IEnumerator Attack(){
		canAttack = false;

		yield return new WaitForSeconds(2f);
		canAttack = true;

	}
	
	//- damage calculation
	public void AddjustCurrentHealth(int adj){
		
		// Health is clamped to 0 through maxHealth, and the shown number is the negated
		// adjustment: -5 shows 5.
		curHealth += adj;
		
		if(curHealth < 0f){
			curHealth = 0f;
		}
		if(curHealth > maxHealth){
			curHealth = maxHealth;
		}
		DisplayDamage(adj);
		
		
	}

	private void DisplayDamage(int damage){
		TextMesh damageText = Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation) as TextMesh;
		//- convert minus int into positive string
		damageText.text = (damage * -1).ToString();
	}
	
	
	
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the rest still runs; index 0 to 2 picks HP,
	/// MANA or XP.
	/// </summary>
	private void Killed(){
		//- destroy stuff
		Destroy(this.gameObject);
		if(willDrop){
			List<Transform> tempList = new List<Transform>();
			tempList.Add(powerupHP);
			tempList.Add(powerupMANA);
			tempList.Add(powerupXP);
			chosenPowerup = tempList[Random.Range(0, 3)];
		}

		Instantiate(boom, transform.position, transform.rotation);
		if(chosenPowerup != null){
			Instantiate(chosenPowerup, powerupSpawn.position, powerupSpawn.rotation);
		}

		ArenaMaster.Instance.mobsSpawned--;
		UI.Instance.killCount += 1;
		PlayerPref.Instance.curXP += XPvalue;
	}

	/// <summary>
	/// Ignite deals 5 per second while within 20 units and Ignite.Instance.igniteOn is true.
	/// </summary>
	private IEnumerator takeIgniteDamage(){
		takingIgniteDamage = true;
		AddjustCurrentHealth(-5);
		yield return new WaitForSeconds(1f);
		takingIgniteDamage = false;
	}

	private bool canShoot(){
		
		RaycastHit hit = new RaycastHit();
		// Linecast reports the first collider on the line, so anything between lineCheck and the
		// player blocks the shot.
		if(Physics.Linecast(lineCheck.position, player.position, out hit)){
			if(hit.collider.gameObject.tag == "Player"){
				return true;
			}
		}
		return false;
	}

	IEnumerator shootCannon(){
		cannonShot = true;
		Instantiate(projectile, lineCheck.position, lineCheck.rotation);

		yield return new WaitForSeconds(rateOfFire);

		cannonShot = false;

	}

	/// <summary>
	/// Firebreath deals 3 every 0.1 seconds while within 7 units of firebreathPoint during a
	/// firebreath cast.
	/// </summary>
	IEnumerator takeFirebreathDamage(){
		takingFirebreathDamage = true;

		AddjustCurrentHealth(-3);
		
		yield return new WaitForSeconds(0.1f);

		takingFirebreathDamage = false;


	}
	

}
