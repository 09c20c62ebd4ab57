/*
 * Runs the pillar ability. It spawns the pillar prefab when mana allows and no pillar is standing,
 * tracks that through pillarPresent, and sets the lifetime that new pillars copy. It also re-rolls
 * two damage lists, one for normal rifts and one for big rifts, every three seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class pillarSpawn : MonoBehaviour {

    public static pillarSpawn Instance;

    public Transform pillar;

    public bool sprintPillar;
    public bool ignitedPillar;

    public int isCrit;

    public int lifetime;
    public int damage;

    public int manaCost;

    public bool pillarPresent;

	/// <summary>
	/// Each list holds the signed damage, then 1 if critical or 0, then a fixed 3. Its roll method
	/// rebuilds the list completely.
	/// </summary>
	public List<int> damageData = new List<int>();
	public List<int> BigDamageData = new List<int>();


    void Awake()
    {

        Instance = this;
        manaCost = 10;
        pillarPresent = false;
        ignitedPillar = false;
		// Both rolls start immediately and repeat every 3 s, and each rolls its critical hit
		// independently.
		InvokeRepeating("RollRift", 0f, 3f);
		InvokeRepeating("RollMegaRift", 0f, 3f);
    }

    void Update() {
        // Recomputed every frame: 10 s at level 0 and 20 s at any other level.
        if (PlayerPref.Instance.pillarLifetimeLevel == 0) {
            lifetime = 10;
        } else {
            lifetime = 20;
        }
    }

    public void spawnPillar()
    {
        // Needs strictly more mana than the cost, so with 10 mana and a cost of 10 nothing spawns.
        // Mana is charged only while hammerOff is set.
        if (PlayerPref.Instance.curMana > manaCost && !pillarPresent)
        {
            // Set before Instantiate, so a second call made before the pillar starts cannot spawn
            // another.
            pillarPresent = true;

			if (Player.Instance.hammerOff)
				PlayerPref.Instance.curMana -= manaCost;

            Instantiate(pillar, this.transform.position, transform.rotation);
        }
    }

    public int stateDamage()
    {
        int damage;
        damage = -10;
        isCrit = 0;

        return damage;
    }

	private void RollRift() {

		if (damageData.Count != 0)
			damageData.Clear();

		int rolledNumber;
		
		rolledNumber = Random.Range(0, 100);

		// For example, a baseDamage of 4 gives -12 here and -40 in RollMegaRift, and a
		// critMultiplier of 3 makes those -36 and -120. Both rolls overwrite the shared damage
		// field.
		damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 3);

		if (rolledNumber < PlayerPref.Instance.critChance) {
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

	private void RollMegaRift() {
		
		if (BigDamageData.Count != 0)
			BigDamageData.Clear();
		
		int rolledNumber;
		
		rolledNumber = Random.Range(0, 100);
		
		damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 10);
		
		if (rolledNumber < PlayerPref.Instance.critChance) {
			int critDamage = damage * PlayerPref.Instance.critMultiplier;
			BigDamageData.Add(critDamage);
			BigDamageData.Add(1);
			BigDamageData.Add(3);
		} else {
			BigDamageData.Add(damage);
			BigDamageData.Add(0);
			BigDamageData.Add(3);
		}
	}
}
