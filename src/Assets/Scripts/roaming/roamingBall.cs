/*
 * Controls the roaming sphere. It registers in mobsSpawned, spawns a zone prefab at its position
 * every four seconds and glides toward the destination clone that roamingBallPlane keeps
 * replacing. Damage arrives through AddjustCurrentHealth or the firebreath and tornado variants,
 * which share the same clamping and damage text but fix spellTag to 4 or 6. When LateUpdate sees
 * zero health, Killed credits the spell, pays credits and XP and calls roamingBallPlane.Destroy,
 * which removes the sphere, its destination and the plane and marks the wave done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class roamingBall : MonoBehaviour {
	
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
	/// Each sphere's Awake overwrites this static, so it refers to the most recently woken one.
	/// </summary>
	public static roamingBall Instance;

	public int dropChance;
	/// <summary>
	/// Start copies this into attackSpeed.
	/// </summary>
	public int normalAttackSpeed = 2;
	public int slowedSpeed1 = 10;
	public int slowedSpeed2 = 5;
	public int maxSpeed = 20;
	public int manaBurned = 20;
	public int rolledNumber;
	public float healthBarLength;
	public damageText DamageText;
	public critText CritText;
	public Transform CreditText;
	public Transform XPText;
	public int spellTag;
	public int attackSpeed;

    public float curHealth;
    public int maxHealth;
	public int damage;
	public int stunMoveSpeed;
	public int stunAttckSpeed;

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
	    maxHealth = ArenaMaster.Instance.roamingBallHP;
	    curHealth=maxHealth;

        firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		canAttack = true;
	    Instance = this;
	    targeted = false;
	    takingIgniteDamage = false;
	    meteorRange = false;

	    player = GameObject.FindWithTag("Player").transform;
	    healthBarLength = Screen.width / 3;
	    Navigator = transform.GetComponent<NavMeshAgent>();

        dropChance = ArenaMaster.Instance.chanceToDropPowerup;
        // The int Random.Range excludes the upper bound, giving 1 to 99; Update compares the roll
        // with dropChance.
        rolledNumber = Random.Range(1, 100);
	}


	void Start () {
	    // The first zone appears four seconds after Start, then one every four seconds at the
	    // sphere's current position.
	    InvokeRepeating("Zone", 4, 4);
        firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
        // This is read once from the Firebreath singleton, so later changes to its range are not
        // picked up here.
        firebreathRange = Firebreath.Instance.range;
        takingFirebreathDamage = false;
        firebreathRangeBool = false;
        attackSpeed = normalAttackSpeed;
	    rolledForStun = false;

        takingFirebreathIgnitedPillarDamage = false;
	}

    void OnMouseOver()
    {
        targeted = true;


    }
    void OnMouseExit()
    {
        targeted = false;
    }

    void OnGUI () {

        // The objective box is hidden during skill pause, but the health box below is not.
        if (!UI.Instance.skillPause)
        {
            /////objective
            GUI.Box(new Rect(0, 0, 350, 40), "OBJECTIVE:", UI.Instance.toolbarStyle);

            //text display box
            Rect healthBar = new Rect(new Rect(0, 40, 350, 50));

            GUI.Box(healthBar, "Destroy the Power Sphere.", UI.Instance.toolbarStyle);
        }

		if (targeted) {
			GUI.Box (new Rect (Screen.width / 2 - healthBarLength / 2, 10, healthBarLength, 20), curHealth + string.Empty, UI.Instance.enemyHealthbar);

		}

    }
	


	void Update () {


        if (GameObject.Find("roamingBallDestination(Clone)") != null)
        {
            GameObject chosenDestination = GameObject.Find("roamingBallDestination(Clone)");
            // Same drift as the power cores: each frame it closes about Time.deltaTime of the gap
            // to the destination clone.
            transform.position = Vector3.Lerp(transform.position, chosenDestination.transform.position, Time.deltaTime);
        }
		// Integer Screen.width / 3 scaled by health: 900 pixels wide, maxHealth 100 and curHealth
		// 25 give 300 / 4 = 75.
		healthBarLength = Screen.width / 3 / (maxHealth/curHealth);



		// With dropChance 30, rolls 1 to 29 set willDrop, 29 of the 99 possible values. The flag
		// is only ever set here, never cleared.
		if (rolledNumber < dropChance) 
		{
				willDrop = true;
		}

	    // The coroutine starts only while takingFirebreathDamage is false. Start clears that flag,
	    // so it has to be true while the damage runs, or a new coroutine would start every frame.
	    if (Firebreath.Instance.castingFireBreath)
	    {
            if (firebreathRangeBool)
            {
                if (!takingFirebreathDamage)
                {
                    StartCoroutine("takeFirebreathDamage");
                }
            }
	    }




	}
	

	void LateUpdate () {
		// This runs after every Update this frame, so hits applied there are counted before the
		// death check.
		if (curHealth <= 0)
		{
		    StartCoroutine("Killed");
		}
	}


    void Zone () {
        Instantiate(zone, transform.position, transform.rotation);



    }

    /// <summary>
    /// damageData holds the signed health change at 0, a crit flag at 1 and the spell tag at 2. The
    /// result is clamped to 0..maxHealth before the text is shown.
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
        DisplayDamage(damageData[0], damageData[1]);
        spellTag = damageData[2];
    }

    /// <summary>
    /// Same clamp as AddjustCurrentHealth but with separate arguments. It tags the hit 4, so a kill
    /// credits firebreath.
    /// </summary>
    public void AddjustCurrentHealthFirebreath(int damage, int crit)
    {
        curHealth += damage;

        if (curHealth < 0)
        {
            curHealth = 0;
        }

        if (curHealth > maxHealth)
        {
            curHealth = maxHealth;
        }

        spellTag = 4;
        DisplayDamage(damage,crit);

    }
    /// <summary>
    /// Tags the hit 6, which routes a killing blow to tornado1's perk in Killed.
    /// </summary>
    public void AddjustCurrentHealthTornado(int damage, int crit)
    {
        curHealth += damage;

        if (curHealth < 0)
        {
            curHealth = 0;
        }

        if (curHealth > maxHealth)
        {
            curHealth = maxHealth;
        }

        spellTag = 6;
        DisplayDamage(damage, crit);

    }

    /// <summary>
    /// Negated for display, so -40 shows as 40; a non-zero critBinary uses the crit prefab.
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
    /// Tags 1 to 5 bump single counters. Tags 6, 7 and 8 bump the tornado counter and apply perk A,
    /// or else perk B, to the matching tornado instance.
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

        
        // Unlike powerCore, this leaves mana and nodesPresent untouched.
        ArenaMaster.Instance.mobsSpawned--;
        UI.Instance.killCount++;
        Instantiate(boom, transform.position, transform.rotation);
        PlayerPref.Instance.credits += ArenaMaster.Instance.agressorCreditValue;
        PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.AgressorXPvalue);
        // The plane destroys the sphere by finding its clone by name rather than through this
        // component, then marks the wave done.
        roamingBallPlane.Instance.Destroy();
        yield return new WaitForSeconds(1);
    }

    
}
