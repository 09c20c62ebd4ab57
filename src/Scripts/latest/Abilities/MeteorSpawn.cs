/*
 * Casts the meteor ability and rolls the damage that landing meteors deal. Meteor() is a coroutine
 * that charges mana and spawns meteor prefabs, with the count and layout chosen by the perk flags
 * and meteor level in PlayerPref. rollMeteorDamage rebuilds damageData every three seconds, and
 * the impact scripts read that list through the static Instance. The meteorPresent flag is set
 * here and cleared by a meteor when it lands.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MeteorSpawn : MonoBehaviour {

	/// <summary>
	/// Holds three ints, rebuilt by rollMeteorDamage: the signed damage, then 1 for a critical hit
	/// or 0, then a fixed 3.
	/// </summary>
	public List<int> damageData;

    public int damage;
    public bool meteorPresent;
    public bool castingMeteor;
    public int manaCost;

    public int critChance;
    private int rolledNumber;

    public Transform meteor;
    public Transform meteorSpawn;
    public Transform meteorSpawnA1;
    public Transform meteorSpawnA2;
    public Transform meteorSpawnA3;

    public Transform meteorSpawnB1;
    public Transform meteorSpawnB2;
    public Transform meteorSpawnB3;

    public Transform meteorBuzzZone;

	public static MeteorSpawn Instance;

	void Awake () 
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {

	    castingMeteor = false;
	    meteorPresent = false;

		// Copied once at start, so later changes to PlayerPref.critChance do not reach these
		// rolls.
		critChance = PlayerPref.Instance.critChance;
	    manaCost = 50;

	    // Rolls at once and then every 3 s, so all meteors landing within the same window share
	    // one roll.
	    InvokeRepeating("rollMeteorDamage", 0f, 3f);

	}

	void Update () {
	
	}

	/// <summary>
	/// Must be run with StartCoroutine. Mana is taken only while Player.Instance.hammerOff is set.
	/// castingMeteor stays true from the charge until the branch has spawned its last meteor.
	/// </summary>
	public IEnumerator Meteor() {

        // With perk A, every meteor of the level spawns in the same frame, one per A spawn point.
        if (PlayerPref.Instance.meteorPerkA == 1) {

            castingMeteor = true;

            if (Player.Instance.hammerOff)
                PlayerPref.Instance.curMana -= manaCost;

            if (PlayerPref.Instance.meteorLevel == 1) 
            {

                Instantiate(meteor, meteorSpawnA1.position, meteorSpawnA1.rotation);
                
            }

            else if (PlayerPref.Instance.meteorLevel == 2) 
            {

                Instantiate(meteor, meteorSpawnA1.position, meteorSpawnA1.rotation);
                Instantiate(meteor, meteorSpawnA2.position, meteorSpawnA2.rotation);

            }

            else if (PlayerPref.Instance.meteorLevel == 3) 
            {

                Instantiate(meteor, meteorSpawnA1.position, meteorSpawnA1.rotation);
                Instantiate(meteor, meteorSpawnA2.position, meteorSpawnA2.rotation);
                Instantiate(meteor, meteorSpawnA3.position, meteorSpawnA1.rotation);

            }

            // Also set when the level is outside 1 to 3 and no meteor was spawned.
            meteorPresent = true;
            castingMeteor = false;

            
        }
        else if (PlayerPref.Instance.meteorPerkB == 1) {

            castingMeteor = true;

            if (Player.Instance.hammerOff)
                PlayerPref.Instance.curMana -= manaCost;

            if (PlayerPref.Instance.meteorLevel == 1) 
            {

                Instantiate(meteor, meteorSpawnB1.position, meteorSpawnA1.rotation);
                
            }

            else if (PlayerPref.Instance.meteorLevel == 2) 
            {

                Instantiate(meteor, meteorSpawnB1.position, meteorSpawnA1.rotation);

                yield return new WaitForSeconds(.2f);

                Instantiate(meteor, meteorSpawnB2.position, meteorSpawnA2.rotation);
                

            }

            else if (PlayerPref.Instance.meteorLevel == 3) 
            {

                Instantiate(meteor, meteorSpawnB1.position, meteorSpawnA1.rotation);

                yield return new WaitForSeconds(.2f);

                Instantiate(meteor, meteorSpawnB2.position, meteorSpawnA2.rotation);

                yield return new WaitForSeconds(.2f);

                Instantiate(meteor, meteorSpawnB3.position, meteorSpawnA1.rotation);

                yield return new WaitForSeconds(.2f);

            }

            meteorPresent = true;
            castingMeteor = false;
        }
        else 
        {

            // Without either perk, all meteors come from the single meteorSpawn point, 1 s apart.
            // Level 2 gives two, level 3 and above gives three, and any other level gives one.
            castingMeteor = true;

            if (Player.Instance.hammerOff)
                PlayerPref.Instance.curMana -= manaCost;

            Instantiate(meteor, meteorSpawn.position, meteorSpawn.rotation);
            
            meteorPresent = true;

            yield return new WaitForSeconds(1f);

            if (PlayerPref.Instance.meteorLevel == 2) {

                Instantiate(meteor, meteorSpawn.position, meteorSpawn.rotation);
                meteorPresent = true;
            }

            if (PlayerPref.Instance.meteorLevel >= 3) {

                Instantiate(meteor, meteorSpawn.position, meteorSpawn.rotation);
                meteorPresent = true;

                yield return new WaitForSeconds(1f);

                Instantiate(meteor, meteorSpawn.position, meteorSpawn.rotation);
                meteorPresent = true;
            }

            castingMeteor = false;
            
        }
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so at a time scale of 0.2 the 0.05 s wait lasts about
	/// 0.25 s of real time before normal speed returns.
	/// </summary>
	public IEnumerator slowTime() {
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.05f);
		Time.timeScale = 1f;
	}

	private void rollMeteorDamage() {

		if (damageData.Count != 0)
			damageData.Clear();

		// Damage is stored negative. For example, a baseDamage of 2 gives -100, and a
		// critMultiplier of 2 turns a critical hit into -200.
		damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 50);

		// Range(0, 100) returns 0 to 99, so with a critChance of 25 the rolls 0 to 24, a quarter
		// of them, are critical.
		rolledNumber = Random.Range(0, 100);

		if (rolledNumber < critChance) {
            int critDamage = damage * PlayerPref.Instance.critMultiplier;
            damageData.Add(critDamage);
            damageData.Add(1);
            damageData.Add(3);

		} else {
			damageData.Add(damage);
			damageData.Add(0);
			damageData.Add(3);
		}
	}
}
