using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class meltdownSpell : MonoBehaviour {
	
	public AudioSource sound;
	
	public Transform deathrayPlane;
	public static meltdownSpell Instance;
	
	public List<int> deathrayDamageData;
	
	public Transform meteorPlane;
	public Transform meteorPlaneSpawn;
	
	
	
	public bool meltdownActive;
	public int manaCost;
	public bool canUse;
	
	public float meltdownDuration;
	public float meltdownCooldown;
	
	public float secondsToUse;
	
	public float deathraySpeed;
	
	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		manaCost = 75;		
		
		//sets timer to call every sec
		InvokeRepeating("rollDeathray" , 0.0f , 1);
		
		deathraySpeed = 1000;
		canUse = true;
		meltdownCooldown = 60;
		//set current seconds to use power equal to the max
		secondsToUse = meltdownCooldown;
		meltdownDuration = 10;
	}
	
	// Update is called once per frame
	void Update () {
		//for the time left
		if(!canUse)
		{
			// Countdown runs only while unusable; while usable it stays at full cooldown.
			secondsToUse -= Time.deltaTime;
		}
		else
		{
			secondsToUse = meltdownCooldown;
		}
		
		if(secondsToUse <= 0)
		{
			canUse = true;
			secondsToUse = meltdownCooldown;
		}
		//adjust cooldown based on meltdown perkD
		if(PlayerPref.Instance.meltdownPerkD == 1)
		{
			meltdownCooldown = 30; //in seconds
		}
		else
		{
			meltdownCooldown = 60;	
		}	
		
	}
	
	/// <summary>
	/// Each level adds crit chance and multiplier for meltdownDuration, then subtracts the same
	/// amounts; the pairs must match or bonuses build up. A level outside 1..3 grants no buff.
	/// </summary>
	public IEnumerator Meltdown()
	{
		if(canUse)
		{
			meltdownActive = true;
			canUse = false;
			//play sound
			audioClass.Instance.meltdown();
			
			if(PlayerPref.Instance.meltdownPerkA == 1)
			{
				Instantiate(meteorPlane, 
				                          meteorPlaneSpawn.position, 
				            			  meteorPlaneSpawn.rotation);
			}
			
			if(PlayerPref.Instance.meltdownPerkB == 1)
			{
				Instantiate(deathrayPlane, 
				                          new Vector3(0, 0, 0), 
				            			  meteorPlaneSpawn.rotation);
			}
			
			//level 1
			if(PlayerPref.Instance.meltdownLevel == 1)
			{
				// With damage 10 and swordDamage 5: 15 at level 1, 30 at level 2, 45 at level 3.
				PlayerPref.Instance.meltdownDamage = Mathf.RoundToInt(PlayerPref.Instance.damage + PlayerPref.Instance.swordDamage);
				PlayerPref.Instance.meltdownCritChance += 25;
				PlayerPref.Instance.critMultiplier += 1;
				Player.Instance.meltdownRegenerate1 = true;
				yield return new WaitForSeconds(meltdownDuration);
				audioClass.Instance.combat();
				PlayerPref.Instance.meltdownCritChance -= 25;
				PlayerPref.Instance.critMultiplier -= 1;
				PlayerPref.Instance.meltdownDamage = 0;
				meltdownActive = false;
			}
				
			//level 2
			else if(PlayerPref.Instance.meltdownLevel == 2)
			{
				PlayerPref.Instance.meltdownDamage = Mathf.RoundToInt((PlayerPref.Instance.damage + PlayerPref.Instance.swordDamage) * 2);
				PlayerPref.Instance.meltdownCritChance += 50;
				PlayerPref.Instance.critMultiplier += 2;
				Player.Instance.meltdownRegenerate2 = true;
				yield return new WaitForSeconds(meltdownDuration);
				audioClass.Instance.combat();
				PlayerPref.Instance.meltdownDamage = 0;
				PlayerPref.Instance.meltdownCritChance -= 50;
				PlayerPref.Instance.critMultiplier -= 2;
				meltdownActive = false;
			}
			
			//level 3
			else if(PlayerPref.Instance.meltdownLevel == 3)
			{
				PlayerPref.Instance.meltdownDamage = Mathf.RoundToInt((PlayerPref.Instance.damage + PlayerPref.Instance.swordDamage) * 3);
				PlayerPref.Instance.meltdownCritChance += 100;
				PlayerPref.Instance.critMultiplier += 3;
				Player.Instance.meltdownRegenerate2 = true;
				yield return new WaitForSeconds(meltdownDuration);
				audioClass.Instance.combat();
				PlayerPref.Instance.meltdownDamage = 0;
				PlayerPref.Instance.meltdownCritChance -= 100;
				PlayerPref.Instance.critMultiplier -= 3;
				meltdownActive = false;
			}
		}
	}
	//calls every second, rolls crit/damage for deathray bullets. Added to list to be used by the bullet script when it spawns
	void rollDeathray()
	{
		//dmg/crit check
		//if the random is less than the crit percent, deathray will crit
		int rolledPercent = Random.Range(1,100);
		// Range(1,100) gives 1..99, so critChance 20 crits on 19 of 99 rolls.
		if(rolledPercent < PlayerPref.Instance.critChance)
		{
			//remove before list and store the critical/damage data
			deathrayDamageData.Clear();
			
			// With baseDamage 2 and critMultiplier 2: -(40 * 2) = -80. The list holds negative
			// damage, crit flag, spell tag 10.
			int damage = -(Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 20) * PlayerPref.Instance.critMultiplier);

			deathrayDamageData.Add(damage);
			deathrayDamageData.Add(1);
			deathrayDamageData.Add(10);
		}
		else
		{
			//remove before list and store the critical/damage data
			deathrayDamageData.Clear();
			
			int damage = -Mathf.RoundToInt((PlayerPref.Instance.baseDamage * 20));
			
			deathrayDamageData.Add(damage);
			deathrayDamageData.Add(0);
			deathrayDamageData.Add(10);
		}
	}
}
