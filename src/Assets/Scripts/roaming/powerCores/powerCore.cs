/*
 * Runs one destructible core. Awake counts it in ArenaMaster's mobsSpawned, and each frame it
 * drifts toward the roaming ball's destination clone. Hits arrive through AddjustCurrentHealth,
 * which clamps health and spawns floating damage text. Each LateUpdate refreshes the tornado and
 * meteor range flags and, once health is at or below zero, starts Killed. Killed credits the
 * killing spell, rewards the player and lowers both mobsSpawned and powerCores' nodesPresent.
 * powerCores ends the wave from that counter, so a core only counts as destroyed once it goes
 * through Killed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class powerCore : MonoBehaviour {

	public Transform player;
	public Transform damageTextSpawn;
	public bool meteorRange;
	Transform chosenPowerup;
	public bool willDrop;
	public bool igniteRange;
	public bool takingIgniteDamage;
	public bool targeted;
	public Transform boom;
	/// <summary>
	/// Every core's Awake overwrites this, so with four cores it points at whichever one woke last.
	/// </summary>
	public static powerCore Instance;

	public int dropChance;
	public int rolledNumber;
	public float healthBarLength;
	public damageText DamageText;
	public critText CritText;
	public Transform CreditText;
	public Transform XPText;
	/// <summary>
	/// Tag of the spell behind the latest hit, set by AddjustCurrentHealth; Killed reads it to
	/// credit the killing blow.
	/// </summary>
	public int spellTag;
	public int attackSpeed;

	public float curHealth;
	public int maxHealth;

	public float cooldown = 1f;
	

    public Transform firebreathPoint;
	public int firebreathRange;
	public bool takingFirebreathDamage;
	public bool firebreathRangeBool;
	public bool takingFirebreathIgnitedPillarDamage;

	public bool tornado1Range;
	public bool tornado2Range;
	public bool tornado3Range;
	public bool takingTornado1Damage;
	public bool takingTornado2Damage;
	public bool takingTornado3Damage;
	public bool pillarRange;
	private NavMeshAgent Navigator;
	bool rolledForStun;
	public float attackTimer;


	
	bool canAttack;
	

	bool meteorHitOnce;
	public Transform zone;




    void Awake()
    {
        ArenaMaster.Instance.mobsSpawned++;
	    // Health comes from the arena's roamingBallHP setting, the same value roamingBall uses.
	    maxHealth = ArenaMaster.Instance.roamingBallHP;
	    curHealth=maxHealth;

        firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		canAttack = true;
	    Instance = this;
	    targeted = false;
	    takingIgniteDamage = false;
	    meteorRange = false;

	    player = GameObject.FindWithTag("Player").transform;
	    // Full bar width before any damage; Update rescales it by remaining health.
	    healthBarLength = Screen.width / 3;
	    Navigator = transform.GetComponent<NavMeshAgent>();

        dropChance = ArenaMaster.Instance.chanceToDropPowerup;
        // Random.Range with int arguments excludes the upper bound, so this rolls 1 to 99.
        rolledNumber = Random.Range(1, 100);
	}


	void Start () {
        takingFirebreathDamage = false;
        firebreathRangeBool = false;
	    rolledForStun = false;

        takingFirebreathIgnitedPillarDamage = false;
	}

    /// <summary>
    /// Hovering sets targeted, which OnGUI uses to decide whether to draw this core's health box.
    /// </summary>
    void OnMouseOver()
    {
        targeted = true;


    }
    void OnMouseExit()
    {
        targeted = false;
    }

    void OnGUI () {
		if (targeted) {
			// Centres the bar horizontally near the top of the screen and labels it with the
			// current health.
			GUI.Box (new Rect (Screen.width / 2 - healthBarLength / 2, 10, healthBarLength, 20), curHealth + string.Empty, UI.Instance.enemyHealthbar);

		}

    }
	


	void Update () {


        // The core follows the destination clone, looked up by name each frame, only while one
        // exists. Lerp by Time.deltaTime closes about that fraction of the remaining gap per
        // frame, roughly a sixtieth at 60 fps, so movement slows near the target.
        if (GameObject.Find("roamingBallDestination(Clone)") != null)
        {
            GameObject chosenDestination = GameObject.Find("roamingBallDestination(Clone)");
            transform.position = Vector3.Lerp(transform.position, chosenDestination.transform.position, Time.deltaTime);
        }
		// Screen.width / 3 is integer division and the rest is float. With a 900-pixel screen,
		// maxHealth 100 and curHealth 50, this gives 300 / (100 / 50) = 150, half the full bar.
		healthBarLength = Screen.width / 3 / (maxHealth/curHealth);



	}
	



	void LateUpdate () {
		// This runs after every Update this frame, so damage dealt there is seen before the death
		// check.
		if (curHealth <= 0)
		{
		    StartCoroutine("Killed");
		}

	    // Each tornado flag is recomputed only while that tornado exists; under 20 units counts as
	    // in range. When the tornado is absent, the flag keeps its last value.
	    if (tornadoSpawn.Instance.tornado1Present)
	    {
	        Transform tornado1 = GameObject.FindWithTag("tornado1").transform;
	        if (Vector3.Distance(transform.position, tornado1.position) < 20)
	        {
	            tornado1Range = true;
	        }
	        else
	        {
	            tornado1Range = false;
	        }
	    }
        if (tornadoSpawn.Instance.tornado2Present)
        {
            Transform tornado2 = GameObject.FindWithTag("tornado2").transform;
            if (Vector3.Distance(transform.position, tornado2.position) < 20)
            {
                tornado2Range = true;
            }
            else
            {
                tornado2Range = false;
            }
        }
        if (tornadoSpawn.Instance.tornado3Present)
        {
            Transform tornado3 = GameObject.FindWithTag("tornado3").transform;
            if (Vector3.Distance(transform.position, tornado3.position) < 20)
            {
                tornado3Range = true;
            }
            else
            {
                tornado3Range = false;
            }
        }

	    // This method only sets meteorRange true and never clears it; Awake is where this class
	    // resets it.
	    if (MeteorSpawn.Instance.meteorPresent)
	    {
	        meteorHitOnce = false;
	        Transform meteor = GameObject.FindWithTag("meteorImpact").transform;
	        if (Vector3.Distance(transform.position, meteor.position) < 20)
	        {
	            meteorRange = true;
	        }
	    }


	}

    /// <summary>
    /// damageData holds the signed health change at index 0 (negative for damage), a crit flag at 1
    /// and the spell tag at 2. A -30 hit on 20 health clamps to 0, and healing stops at maxHealth.
    /// </summary>
    public void AddjustCurrentHealth(List<int> damageData)
    {
        curHealth += damageData[0];

        if (curHealth < 0)
        {
            curHealth = 0;
        }

        if (curHealth > maxHealth)
        {
            curHealth = maxHealth;
        }
        // The text shows the unclamped amount, so it reports the full hit even when health bottoms
        // out at zero.
        DisplayDamage(damageData[0], damageData[1]);
        // This is overwritten on every hit, so Killed credits whichever spell landed last.
        spellTag = damageData[2];
    }


    /// <summary>
    /// The value is negated for display, so a change of -25 shows as 25. A non-zero critBinary
    /// picks the crit prefab instead of the normal one.
    /// </summary>
    void DisplayDamage(int damage, int critBinary)
    {

        if (critBinary == 0)
        {
            DamageText.damage = (-damage).ToString();
            Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
        }
        else
        {
            CritText.damage = (-damage).ToString();
            Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
        }
     
    }
	
    /// <summary>
    /// Tags 1 to 5 each bump one killing-blow counter. Tags 6, 7 and 8 all bump the tornado counter
    /// and apply a perk to tornado1, tornado2 or tornado3. Perk A is checked first, so it wins when
    /// both perks are 1.
    /// </summary>
    IEnumerator Killed()
    {
                        //track kills
        if (spellTag == 1)
        {
            PlayerPref.Instance.fireboltKillingBlow++;
        }
        else if (spellTag == 2)
        {
            PlayerPref.Instance.igniteKillingBlow++;
        }
        else if (spellTag == 3)
        {
            PlayerPref.Instance.meteorKillingBlow++;
        }
        else if (spellTag == 4)
        {
            PlayerPref.Instance.firebreathKillingBlow++;
        }
        else if (spellTag == 5)
        {
            PlayerPref.Instance.plasmaKillingBlow++;
        }
        else if (spellTag == 6)
        {
            PlayerPref.Instance.tornadoKillingBlow++;

            if (PlayerPref.Instance.tornadoPerkA == 1)
            {
                tornado1.Instance.buffTIme();
            }
            else if (PlayerPref.Instance.tornadoPerkB == 1)
            {
                tornado1.Instance.buffSize();
            }
        }
        else if (spellTag == 7)
        {
            PlayerPref.Instance.tornadoKillingBlow++;
            if (PlayerPref.Instance.tornadoPerkA == 1)
            {
                tornado2.Instance.buffTIme();
            }
            else if (PlayerPref.Instance.tornadoPerkB == 1)
            {
                tornado2.Instance.buffSize();
            }
        }
        else if (spellTag == 8)
        {
            PlayerPref.Instance.tornadoKillingBlow++;
            if (PlayerPref.Instance.tornadoPerkA == 1)
            {
                tornado3.Instance.buffTIme();
            }
            else if (PlayerPref.Instance.tornadoPerkB == 1)
            {
                tornado3.Instance.buffSize();
            }
        }

        
        // This undoes the Awake increment and lowers the counter powerCores uses to end the wave.
        // It also zeroes the player's mana and pays credits and XP from agressorCreditValue and
        // AgressorXPvalue.
        ArenaMaster.Instance.mobsSpawned--;
        powerCores.Instance.nodesPresent--;
        PlayerPref.Instance.curMana = 0;
        UI.Instance.killCount++;
        Instantiate(boom, transform.position, transform.rotation);
        PlayerPref.Instance.credits += ArenaMaster.Instance.agressorCreditValue;
        PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.AgressorXPvalue);
        // The object is removed at the end of this frame, which also stops this coroutine.
        Destroy(gameObject);
        yield return new WaitForSeconds(1);
    }

    
}
