/*
 * Turns mouse input into charged casts. Pressing the left button while blink is chosen starts
 * charging; with the hammer off, charging starts only if there is mana for a plasma cast.
 * LateUpdate raises power by castSpeed per second up to 100. Releasing Fire1 plays the cast
 * animation and starts Shoot with the current power: below 100 it fires firebolts, and at 100 it
 * casts plasma through plasmaballSpawn. A 0.3-second global cooldown and the casting flag block
 * new casts in between.
 */
using UnityEngine;
using System.Collections;

public class FireboltSpawn : MonoBehaviour {
	public static FireboltSpawn Instance;
	public Transform Bolt;
	public Transform fireball;
	public Transform magmabolt;
	public int manaRegenWhileCasting;
	public int fireboltManaCost;
	public int fireballManaCost;
	public int magmaboltManaCost;

	//multiple origins
	public Transform origin2;
	public Transform origin3;
	
	//Cooldown
	private bool globalCooldownReady;
	private float globalCooldown;

	//cast bar gui
	private float castbatWidth;
	public bool increasing;
	private float castSpeed;

	//Casting Bar Magmabolt locking
	private float power;
	private float maxPower;
	private string spellToCast;
	private bool casting;
	
	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		globalCooldownReady = true;
		globalCooldown = 0.3f;
		manaRegenWhileCasting = 3;

		power = 0;
		castSpeed = 100;
		maxPower = 100;
	}

	void Update () {
		if (PlayerPref.Instance.plasmaPerkB == 1) {
			// Plasma perk B doubles the charge rate, so a full charge takes half a second instead
			// of one.
			castSpeed = 200;
		} else {
			castSpeed = 100;
		}

		if (globalCooldownReady && !UI.Instance.skillPause && !Firebreath.Instance.castingFireBreath) {
			if (!casting && Input.GetMouseButtonDown(0) && UI.Instance.blinkChosen) {
				if (Player.Instance.hammerOff){
					if (PlayerPref.Instance.curMana >= plasmaballSpawn.Instance.manaCost) {
						increasing = true;
					}
				} else {
					increasing = true;
				}
			}
			
			// Release is checked even if charging never started; power is then 0 and a firebolt is
			// cast.
			if (!casting && Input.GetButtonUp("Fire1")) {
				globalCooldownReady = false;
				//Reset
				increasing = false;
				
				TP_Animator.Instance.Firebolt();
				StartCoroutine(Shoot(power));
			}
		}

	}
	
	void LateUpdate() {
		//Handle UI Element of Casting but
		if (increasing) {
			power += (Time.deltaTime * castSpeed);
			
			if (power > maxPower) {
				power = maxPower;
			}
			
			// The bar is a third of the screen scaled by power; at width 900 and power 50 it is
			// 300 / 2 = 150.
			castbatWidth = (Screen.width / 3 / (maxPower / power));
		}
		
		//detect current spell
		if (power < 100) {
			spellToCast = "FIREBOLT";
		} else {
			spellToCast = "MAGMABOLT";
		}
	}
	
	//UI CODE
	void OnGUI() {
		if (!UI.Instance.skillPause) {
			// The bar appears only past 10 percent, so quick taps draw nothing.
			if (increasing && power > 10.0f) {
				GUI.Box(new Rect(Screen.width / 3, Screen.height / 2 + 200, castbatWidth, 20f), Mathf.RoundToInt(power) + " %", UI.Instance.enemyHealthbar);
			} 
		}
	}

	// Shooting 
	IEnumerator Shoot(float power) {
		casting = true;
		if (power < 100) {	//Firebolt
			Firebolt ();
		} else { 			//Plasmaball
			Plasmaball();
		}
		
		// The cooldown starts after the spell is spawned; casting and power are reset by Firebolt
		// or Plasmaball, not here.
		yield return new WaitForSeconds(globalCooldown);
		globalCooldownReady = true;
	}


	
	private void Firebolt() {
		// Firebolt perk B fires three bolts, one from this transform and one from each extra
		// origin.
		if (PlayerPref.Instance.fireboltPerkB == 1) {
			Instantiate (Bolt, transform.position, transform.rotation);
			Instantiate (Bolt, origin2.position, origin2.rotation);
			Instantiate (Bolt, origin3.position, origin3.rotation);
		} else {
			Instantiate (Bolt, transform.position, transform.rotation);
		}

		//reset casting power to 0
		power = 0;
		casting = false;
	}

	private void Plasmaball() {
		// Mana is spent only with the hammer off, matching the mana check made when charging
		// began.
		if (Player.Instance.hammerOff) {
			PlayerPref.Instance.curMana -= plasmaballSpawn.Instance.manaCost;
			 //spend mana
		}

		if (PlayerPref.Instance.plasmaLevel == 1) {
			if (PlayerPref.Instance.plasmaPerkB == 1) {
				plasmaballSpawn.Instance.PlasmaSpike();
			} else {
				plasmaballSpawn.Instance.Plasmaball();
			}

			//reset casting power to 0
			power = 0;
			casting = false;
		} else if (PlayerPref.Instance.plasmaLevel == 2) {
			if (PlayerPref.Instance.plasmaPerkB == 1) {
				plasmaballSpawn.Instance.PlasmaSpike();
			} else {
				plasmaballSpawn.Instance.Plasmaball();
			}
			
			//reset casting power to 0
			power = 0;
			casting = false;
		} else if (PlayerPref.Instance.plasmaLevel == 3) {
			if (PlayerPref.Instance.plasmaPerkB == 1) {
				plasmaballSpawn.Instance.PlasmaSpike();
			} else {
				plasmaballSpawn.Instance.Plasmaball();
			}
			
			//reset casting power to 0
			power = 0;
			casting = false;
		}
	}
}
