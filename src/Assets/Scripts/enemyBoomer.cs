using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Enemy that walks toward its target and explodes once it is within 7 units. Enchants are taken
/// from the shared ArenaMaster counters in Start. A single boomer can take one of each kind, so
/// several can stack on it.
/// </summary>
public class enemyBoomer : MonoBehaviour {

	//stuff
	public float willActivateWeaponRoll;
	private bool willActivateWeapon;

	//graphics
	public Transform stunEffect;
	
	//control
	private bool stunned;

	//animations
	public Transform boomerModel;

	//stats
	public int normalAttackSpeed = 2;
	public int XPvalue = 10;
	public int slowedSpeed1 = 10;
	public int slowedSpeed2 = 5;
	public int maxSpeed = 10;
	public int manaBurned = 20;
	public int attackSpeed;
	public int maxHealth;
	public int damage;
	public int stunMoveSpeed;
	public int stunAttckSpeed;
	private List<string> enchants = new List<string>();

	//connections
	public Transform player;
	public Transform playerLookAt;
	public Transform damageTextSpawn;
	public Transform powerupHP;
	public Transform powerupMANA;
	public Transform powerupXP;
	public Transform powerupSpawn;
	private Transform chosenPowerup;

	//misc
	public bool meteorRange;

	//power up chance
	public bool willDrop;
	
	//ignite
	public bool igniteRange;
	public bool takingIgniteDamage;

	//targeting
	public bool targeted;

	//explosion graphics
	public Transform boom;
	public Transform chainReactionBoom;

	//instance class
	public static enemyBoomer Instance;

	//powerup chance
	public int dropChance;
	public int rolledNumber;

	//health bar info
	public float healthBarLength;
	public float curHealth;
	public damageText DamageText;
	public critText CritText;
	public Transform creditText;
	public Transform XPtext;

	//spell tag
	public int spellTag;

	//sentry
	public bool sentryRange;

	//gameobjects
	public GameObject[] gos;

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
	public bool takingTornado1Damage;
	public bool takingTornado2Damage;
	public bool takingTornado3Damage;
	#endregion

	#region Scorched Pillar ability
	///Scorched Pillar
	public bool pillarRange; //scorched pillar damage zone
	#endregion

	private NavMeshAgent Navigator;

	private bool rolledForStun;	//makes sure boomer only rolls for stun once

	public float attackTimer;
	public float cooldown = 1;	//default cooldown time in seconds
	private bool canAttack;		//whether mob can attack or not

	//meteor spell hit register
	private bool meteorHitOnce;

	//enchant variables
	#region Enchants variables
	public Transform enchantSpot;
	public int numberOfEnchants;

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

	//mine layer
	private bool isMineLayer;
	public Transform MineLayerGraphic;
	public Transform mine;

	//overloaded
	public Transform overloadedGraphic;
	private bool isoverloaded;
	#endregion

	/// <summary>
	/// Adds one to mobsSpawned. Attack and Killed each take it back off, and both destroy the
	/// object, so it comes off exactly once.
	/// </summary>
	void Awake(){
		ArenaMaster.Instance.mobsSpawned += 1;

		//stats based on waves
		damage = ArenaMaster.Instance.boomerDmg;
		maxHealth = ArenaMaster.Instance.boomerHP;
		curHealth = maxHealth;

		canAttack = true;
	
		Instance = this; //creates a local instance of the class
		targeted = false; //not being targeted by players mouse at start
		takingIgniteDamage = false;

		meteorRange = false; //not in meteor aoe damage radius

		//sets target to either gui manager or player, depending on what scene it is
		if(Application.loadedLevel == 2){ //if in  defense map
			// Level index 2 targets the "Objective" object rather than the player. Attack sends
			// damage to the matching receiver on the same test.
			player = GameObject.Find ("Objective").transform;
		}
		else{
			player = GameObject.FindWithTag("Player").transform; //else in arena map, set to player
		}
		
		playerLookAt = GameObject.FindWithTag("playerTakeDamage").transform;
		healthBarLength = Screen.width/3;
		Navigator = transform.GetComponent<NavMeshAgent>();

		//chance to drop a powerup
		dropChance = ArenaMaster.Instance.chanceToDropPowerup; //inverse probability, lower number is better odds
		// The integer Random.Range excludes its max, so this rolls 1..99. With dropChance 25,
		// rolls 1..24 drop: 24 in 99.
		rolledNumber = Random.Range(1,100);
	}

	// Use this for initialization
	void Start () {
		// Awake has already set curHealth and damage from ArenaMaster. The enforcer and overloaded
		// blocks below double those values, so they must run after Awake.
		stunned = false;

		numberOfEnchants = 0;

		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		firebreathRange = Firebreath.Instance.range;
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		attackSpeed = normalAttackSpeed;
		rolledForStun = false;
		takingFirebreathIgnitedPillarDamage = false;

		//if there are any mana burners left to spawn
		if(ArenaMaster.Instance.manaBurnersToSpawn > 0){
			// Each counter is shared by every spawning boomer. Decrementing here hands each
			// enchant to exactly as many boomers as were queued.
			ArenaMaster.Instance.manaBurnersToSpawn--;
			Transform manaBurnerSpawn = Instantiate(manaBurnGraphic, enchantSpot.position, enchantSpot.rotation) as Transform; //show enchantment on model
			manaBurnerSpawn.transform.parent = enchantSpot.transform;
			enchants.Add("MANA BURNER");
			numberOfEnchants += 1;
			isManaBurner = true;
		}
		else{
			isManaBurner = false;
		}

		//if there are any extra speed successfull rollers left to spawn
		if(ArenaMaster.Instance.extraSpeedToSpawn > 0){
			ArenaMaster.Instance.extraSpeedToSpawn--;
			Transform extraSpeedSpawn = Instantiate(extraSpeedGraphic, enchantSpot.position, enchantSpot.rotation) as Transform; //show enchantment on model
			extraSpeedSpawn.transform.parent = enchantSpot.transform;
			enchants.Add("EXTRA SPEED");
			numberOfEnchants += 1;
			isExtraSpeed = true;
		}

		//if there are any enforcers left to spawn
		if(ArenaMaster.Instance.enforcersSpeedToSpawn > 0){
			ArenaMaster.Instance.enforcersSpeedToSpawn--;
			Transform enforcerSpawn = Instantiate(enforcerGraphic, enchantSpot.position, enchantSpot.rotation) as Transform; //show enchantment on model
			enforcerSpawn.transform.parent = enchantSpot.transform;

			// Both values are doubled, so the boomer still starts at full health, e.g. 50/50
			// becomes 100/100.
			curHealth = curHealth * 2;
			maxHealth = maxHealth * 2;

			enchants.Add("ENFORCER");
			numberOfEnchants += 1;
			isEnforcer = true;
		}

		//if there are any mind layers left to spawn
		if(ArenaMaster.Instance.mineLayerToSpawn > 0){
			ArenaMaster.Instance.mineLayerToSpawn--;
			Transform mineLayerSpawn = Instantiate(MineLayerGraphic, enchantSpot.position, enchantSpot.rotation) as Transform; //show enchantment on model
			mineLayerSpawn.transform.parent = enchantSpot.transform;

			// First mine after 3 seconds, then one every 5. InvokeRepeating stops when the object
			// is destroyed.
			InvokeRepeating("layMine", 3, 5); //make it so it lays mines every 5 seconds

			enchants.Add("MINELAYER");
			numberOfEnchants += 1;
			isMineLayer = true;
		}

		//if there are any overloaded left to spawn
		if(ArenaMaster.Instance.overloadedToSpawn > 0){
			ArenaMaster.Instance.overloadedToSpawn--;
			Transform overloadedSpawn = Instantiate(overloadedGraphic, enchantSpot.position, enchantSpot.rotation) as Transform; //show enchantment on model
			overloadedSpawn.transform.parent = enchantSpot.transform;

			//extra damage
			damage = damage * 2;

			enchants.Add("OVERLOADED");
			numberOfEnchants += 1;
			isoverloaded = true;
		}

		//whichever option is selected will be instatiated on death
		List<Transform> powerupDrop = new List<Transform>();

		// Only the HP powerup is ever added, so chosenPowerup is always powerupHP.
		powerupDrop.Add(powerupHP);

		//selects which powerup to drop
		chosenPowerup = powerupDrop[0];

		// The roll was made in Awake, so the drop is decided at spawn, not at death.
		if(rolledNumber < dropChance){
			willDrop = true;
		}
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

	// Update is called once per frame
	void Update () {

		//if lost game, stop yourself
		if(UI.Instance.gameOverScreen == true){
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs
			// once.
			Destroy(gameObject);
		}

		if(stunned == false){

			//look towards player
			Quaternion rotation = Quaternion.LookRotation(player.position - transform.position, Vector3.up);
			
			// Eases toward the target by a frame-time fraction, so the turn slows as it closes in
			// instead of turning at a fixed rate.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
			
			//constantly move towards player
			Navigator.speed = maxSpeed;

			// Attack destroys the boomer, so this range check is the trigger for the explosion.
			if(Vector3.Distance(transform.position, player.position) < 7 && canAttack == true){
				Attack();
			}
		}
		else if(stunned == true){

			//slow down navigation!
			Navigator.speed = stunMoveSpeed;
		}

		// Equals (Screen.width/3) * curHealth/maxHealth. Width 900, max 100, cur 25 gives 300/4 =
		// 75. At curHealth 0, float division by zero gives infinity and the length is 0.
		healthBarLength = Screen.width/3 / (maxHealth/curHealth);

	}

	void LateUpdate(){
		//boomer destruction
		if(curHealth == 0){	//if health bar is down to 0

			// curHealth can only hit exactly 0 because AddjustCurrentHealth clamps negatives.
			// Killed calls Destroy before its first yield, so it runs once per frame until
			// removal.
			StartCoroutine("Killed");
		}
	}

	//boomer reaches player, deals damage and explodes
	void Attack(){

		//stop attacking cosnstantly
		canAttack = false;

		// Exploding on the target skips Killed, so there is no kill credit, XP or drop. The spawn
		// count is decremented here instead.
		ArenaMaster.Instance.mobsSpawned -= 1;

		//show attack on player health
		if(Application.loadedLevel == 2){ //if in  defense map
			defenseObjective.Instance.AddjustCurrentHealth(-damage,3);
		}
		else{
			Player.Instance.AddjustCurrentHealthPlayer(-damage,3);
		}

		// manaBurned is rewritten on every explosion. Normally it is 20. At perk level 2 it is
		// -10, so the subtraction gives 10 mana back. Level 1 leaves mana unchanged while Meteor
		// is being cast.
		if(isManaBurner == true){
			//special perks
			if(PlayerPref.Instance.meteorManaImmuneLevel == 1 && MeteorSpawn.Instance.castingMeteor == true){ //if in meteor aoe and has perk
				//show attack on player mana
				manaBurned = 0;
				PlayerPref.Instance.curMana -= manaBurned;
			}
			else if(PlayerPref.Instance.meteorManaImmuneLevel == 2 && MeteorSpawn.Instance.castingMeteor == true){ //if in meteor aoe and has perk
				//show attack on player mana
				manaBurned = -10;
			}
			else{
				manaBurned = 20;
			}

			PlayerPref.Instance.curMana -= manaBurned;
		}

		canAttack = true;
		
		Instantiate(boom, transform.position, transform.rotation);
		Destroy(gameObject);
	}

	/// <summary>
	/// damageData[0] is the signed health change, with negative meaning damage and the result
	/// clamped to 0..maxHealth. [1] is 0 for a normal hit, anything else for a crit. [2] is the
	/// spell tag. The last tag to arrive before health reaches 0 decides the killing-blow credit in
	/// Killed. While sentryRange is set, health is untouched and "Immune" is shown.
	/// </summary>
	public void AddjustCurrentHealth(List<int> damageData){
		if(sentryRange == false){
			curHealth += damageData[0];
			
			if(curHealth < 0){ //if cur health in negative side
				curHealth = 0; //set cur health to 0
			}
			if(curHealth > maxHealth){
				curHealth = maxHealth;
			}
			
			DisplayDamage(damageData[0],damageData[1]);

			//logging the incoming tag
			spellTag = damageData[2];
		}
		else{
			DisplayDamage("Immune",0);
		}

	}

	//show number over head
	void DisplayDamage(int damage, int critBinary){
		// The change is negated, so damage shows as a positive number.
		if(critBinary == 0){
			DamageText.damage = (-damage) + ""; //+ "" casts it to a string
			Instantiate(DamageText,damageTextSpawn.position, damageTextSpawn.rotation);
		}
		else{
			CritText.damage = (-damage) + ""; //+"" casts it to a string	
			Instantiate(CritText,damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}

	//show number over head
	void DisplayDamage(string message, int critBinary){

		if(critBinary == 0){
			DamageText.damage = message;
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

		//test to see if tag is showing properly
		if(spellTag == 1){
			// Tags 1–8 map to spells, and 6, 7 and 8 all count as tornado kills. Any other tag
			// gives no credit and no perk.
			PlayerPref.Instance.fireboltKillingBlow += 1; //displays to player how many kills great this skill has
		}
		else if(spellTag == 2){
			PlayerPref.Instance.igniteKillingBlow += 1; //displays to player how many kills great this skill has
			
			//special perks
			if(PlayerPref.Instance.ignitePerkA == 1){
				AOEstun();
			}

			else if(PlayerPref.Instance.ignitePerkB == 1 && willDrop == false){
				// This local shadows the field. With 0..99 and < 50, the chance is exactly half.
				// It is only rolled when no normal drop is due, so at most one powerup spawns.
				int rolledNumber = Random.Range(0,100);
				if(rolledNumber < 50){
					Instantiate(chosenPowerup, new Vector3(transform.position.x,.05f,transform.position.z),Quaternion.identity); //if powerup selected, then spawn
				}
			}
		}
		else if(spellTag == 3){
			PlayerPref.Instance.meteorKillingBlow += 1; //displays to player how many kills great this skill has
		}
		else if(spellTag == 4){
			PlayerPref.Instance.firebreathKillingBlow += 1; //displays to player how many kills great this skill has

			if(PlayerPref.Instance.firebreathPerkA == 1){
				ChainReaction();
			}
		}
		else if(spellTag == 5){
			PlayerPref.Instance.plasmaKillingBlow += 1; //displays to player how many kills great this skill has
		}
		else if(spellTag == 6){
			PlayerPref.Instance.tornadoKillingBlow += 1; //displays to player how many kills great this skill has
			
			//special perks
			if(PlayerPref.Instance.tornadoPerkA == 1){
				tornado1.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1){
				tornado1.Instance.buffSize();
			}
		}
		else if(spellTag == 7){
			PlayerPref.Instance.tornadoKillingBlow += 1; //displays to player how many kills great this skill has
			
			//special perks
			if(PlayerPref.Instance.tornadoPerkA == 1){
				tornado2.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1){
				tornado2.Instance.buffSize();
			}
		}
		else if(spellTag == 8){
			PlayerPref.Instance.tornadoKillingBlow += 1; //displays to player how many kills great this skill has

			//special perks
			if(PlayerPref.Instance.tornadoPerkA == 1){
				tornado3.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1){
				tornado3.Instance.buffSize();
			}
		}

		// Balances the increment from Awake.
		ArenaMaster.Instance.mobsSpawned -= 1;


		//drop powerup chance
		if(willDrop == true){
			// Spawned at a fixed height of 0.05 under the boomer, whatever its own height.
			Instantiate(chosenPowerup, new Vector3(transform.position.x,.05f,transform.position.z),Quaternion.identity);
		}

		//explode effect
		Instantiate(boom, transform.position, transform.rotation);

		//enchant perks
		if(isManaBurner == true){
			//perk: pillar negation effect => if in serpent pillar and skill perk is activated, then dont spawn zone
			//perk: Meltdown Negation => if in meltdown and skill perk is activated, then dont spawn zone
			if(!(pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) && !(meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1)){ 
				// The zone is skipped when either negation perk applies: the boomer is in the
				// pillar with pillarNegationLevel 1, or meltdown is active with
				// meltdownNegateLevel 1. The same test guards all three zone types.
				Instantiate(manaBurnZone, powerupSpawn.position, powerupSpawn.rotation);
			}

		}

		if(isExtraSpeed == true){
			//perk: pillar negation effect => if in serpent pillar and skill perk is activated, then dont spawn zone
			//perk: Meltdown Negation => if in meltdown and skill perk is activated, then dont spawn zone
			if(!(pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) && !(meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1)){
				Instantiate(slowZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}

		if(isEnforcer == true){
			//perk: pillar negation effect => if in serpent pillar and skill perk is activated, then dont spawn zone
			//perk: Meltdown Negation => if in meltdown and skill perk is activated, then dont spawn zone
			if(!(pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) && !(meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1)){
				Instantiate(damageZone, powerupSpawn.position, powerupSpawn.rotation);
			}
			
		}

		UI.Instance.killCount += 1;
		// XP comes from ArenaMaster.BoomerXPvalue, not from the XPvalue field.
		Instantiate(XPtext, transform.position, transform.rotation);

		//update player's xp
		PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.BoomerXPvalue);

		willActivateWeaponRoll = Random.Range(0,100);
		if(willActivateWeaponRoll < PlayerPref.Instance.chanceToActivateSword){
			willActivateWeapon = true;
		}
		else{
			willActivateWeapon = false;
		}

		Player.Instance.ScoreKill();

		combo.Instance.bumpCombo();
		combo.Instance.bumpMightyBlow();

		// Detaching the children first lets them outlive this Destroy as debris. The delayed
		// Destroy inside Unparent is superseded by the immediate one below.
		Unparent();

		//destroy itself
		Destroy (gameObject);
		// The object is already queued for destruction, so the coroutine ends with it.
		yield return new WaitForSeconds(1);
	}
	#endregion

	#region What does Change Font Size do??
	//used for animation fade in xp/credit text
	float changeFontSize(){
		return Mathf.Lerp(0,2,1);
	}
	#endregion

	void layMine(){
			Instantiate(mine, powerupSpawn.position, powerupSpawn.rotation);//creates zone at its position
	}

	#region Parts that come off when destroyed
	//Find childs of the boomer which act as the body parts, and break them off
	void Unparent(){
		// The children are copied into a list first, because clearing parent while enumerating the
		// transform changes its child collection.
		foreach (Transform child in transform.Cast<Transform>().ToList()) {
			child.parent = null;
			child.tag = "Debree";
			child.gameObject.AddComponent("BoxCollider"); //add rigidbody and boxcollider to debree, or child model
			child.gameObject.AddComponent("Rigidbody");
			// Layer 8 is the Collectable layer, per the existing note.
			child.gameObject.layer = 8; //changes debree layer to the Collectable, so it can interact with the environment
		}
		Destroy (gameObject, 5);
	}
	#endregion


	//set the sentry range based on the sentry.cs script
	void checkSentryRange(bool range){
		// While this is true, AddjustCurrentHealth ignores all damage and healing.
		sentryRange = range;
	}

	#region Skill Perks
	//Firebreath skill perk
	void ChainReaction(){
		//make an explosion sphere at destruction spot
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, Firebreath.Instance.chainReactionRadius);
		
		//cycle through explosion spheres and apply damage
		foreach(Collider col in hitColliders){
			// SendMessageUpwards reaches the receiving script even when the collider sits on a
			// child object. DontRequireReceiver lets colliders with no handler pass silently.
			col.SendMessageUpwards("AddjustCurrentHealth",Firebreath.Instance.chainReactionDamageData, SendMessageOptions.DontRequireReceiver); //damages all
		}
		
		//create explosion
		Instantiate(chainReactionBoom, transform.position, transform.rotation);
	}

	//Ignite skill perk
	void AOEstun(){
		//make an OverlapSphere at destruction spot
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 10);
		
		//look through overlap spheres and apply stun
		foreach(Collider col in hitColliders){
			// Radius 10 and 3 seconds. Anything with a Stun method in range is affected.
			col.SendMessageUpwards("Stun",3f, SendMessageOptions.DontRequireReceiver); //stuns all for 3 seconds
		}
	}
	#endregion

	#region Stun for X seconds
	//perhaps a skill might want to "stun" it
	public IEnumerator Stun(float time){
		//make stunned
		stunned = true;

		//create stun effect
		Instantiate(stunEffect, transform.position, transform.rotation);

		// Overlapping stuns do not extend each other: the first one to finish sets stunned back to
		// false.
		boomerModel.animation["move"].speed = 0;

		//wait for X seconds
		yield return new WaitForSeconds(time);
		boomerModel.animation["move"].speed = 1; //boomer move animation speed normal

		//undo stun
		stunned = false;
	}
	#endregion
}
