/*
 * Runs the sprint ability. The sprint coroutine charges mana and sets TP_Motor's three speeds to a
 * level-based value for two seconds, then restores moveSpeed. Perks add fireworks, a chain of
 * blazing trail pieces while sprinting, and hammer or sword charge effects if the player did not
 * go idle. FixedUpdate spawns trail pieces and, whenever sprint is not chosen and the player is
 * not slowed, forces the speeds back to moveSpeed. rollBlazingTrail refreshes the trail's damage
 * list every 5 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Sprint : MonoBehaviour
{
	public static Sprint Instance;
	
	public float distance;
	
	public GameObject[] gos;
	
	public int manaCost;
	
	public Transform chargingTrail;
	
	public Transform chargeSwordTransform;
	
	public Transform chargingTrailSpawn;
	
	public Transform blazingTrailPrefab;
	
	public Transform blazingTrailSpawn;
	
	public Transform fireworks;
	
	public Transform oldBlazingTrail;

	/// <summary>
	/// Holds the trail pieces of the current sprint. Clearing it after the sprint makes the next
	/// sprint start a new chain.
	/// </summary>
	public List<Transform> blazingTrails = new List<Transform>();
	
	/// <summary>
	/// Uses the same layout as EnemyTank.AddjustCurrentHealth: amount, crit flag and spell tag. Tag
	/// 10 matches none of the tags Killed credits.
	/// </summary>
	public List<int> damageData;
	
	public bool hasStopped;
	
	// Use this for initialization
	protected void Awake()
	{
		Sprint.Instance = this;
	}
	
	void Start ()
	{
		manaCost = 30;
		// Runs at once and then every 5 seconds, so trail damage follows changes to baseDamage.
		InvokeRepeating("rollBlazingTrail", 0.0f, 5.0f);
	}
	
	void FixedUpdate ()
	{
		SpawnBlazingTrail();
		if (TP_Motor.Instance.idle)
		{
			// Latches true once idle is seen. Only the start of a sprint resets it.
			hasStopped = true;
		}

		if (!UI.Instance.sprintChosen && !Player.Instance.slowed)
		{
			Player.Instance.isSprinting = false;
			TP_Motor.Instance.ForwardSpeed = PlayerPref.Instance.moveSpeed;
			TP_Motor.Instance.BackwardSpeed = PlayerPref.Instance.moveSpeed;
			TP_Motor.Instance.StrafingSpeed = PlayerPref.Instance.moveSpeed;
		}

	}
	
	private void OnGUI()
	{
		
	}
	
	private IEnumerator sprint()
	{
		
		if (PlayerPref.Instance.sprintPerkB == 1)
		{
			StartCoroutine("spawnFireworks");
		}

		hasStopped = false;

		if (Player.Instance.hammerOff)
		{
			// Mana is spent only while hammerOff is true.
			PlayerPref.Instance.curMana -= manaCost;
		}
		// Levels 1, 2 and 3 give speeds 50, 62 and 75. Any other level leaves the speeds as they
		// are, but the coroutine still waits and then restores them.
		if (PlayerPref.Instance.sprintLevel == 1)
		{
			Player.Instance.isSprinting = true;
			TP_Motor.Instance.ForwardSpeed = 50f; 
			TP_Motor.Instance.BackwardSpeed = 50f; 
			TP_Motor.Instance.StrafingSpeed = 50f; 

		}
		else if (PlayerPref.Instance.sprintLevel == 2)
		{
			Player.Instance.isSprinting = true;
			TP_Motor.Instance.ForwardSpeed = 62f; 
			TP_Motor.Instance.BackwardSpeed = 62f; 
			TP_Motor.Instance.StrafingSpeed = 62f; 
		}
		else if (PlayerPref.Instance.sprintLevel == 3)
		{
			Player.Instance.isSprinting = true;
			TP_Motor.Instance.ForwardSpeed = 75f; 
			TP_Motor.Instance.BackwardSpeed = 75f; 
			TP_Motor.Instance.StrafingSpeed = 75f; 
		}
		yield return new WaitForSeconds(2);
		blazingTrails.Clear();
		// The charge perks fire only if the player never went idle during the two seconds.
		if (!hasStopped)
		{
			if (PlayerPref.Instance.sprintPerkC == 1)
			{
				chargeHammer();
			}
			if (PlayerPref.Instance.sprintPerkD == 1)
			{
				chargeSword();
			}
		}
		Player.Instance.isSprinting = false;
		TP_Motor.Instance.ForwardSpeed = PlayerPref.Instance.moveSpeed;
		TP_Motor.Instance.BackwardSpeed = PlayerPref.Instance.moveSpeed;
		TP_Motor.Instance.StrafingSpeed = PlayerPref.Instance.moveSpeed;
	}

	
	private void rollBlazingTrail()
	{
		damageData.Clear();
		// Example: baseDamage 37 gives 37 / 5 = 7.4, which rounds to 7, so scorch is -7.
		int scorch = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage / 5f);
		damageData.Add(scorch);
		damageData.Add(0);
		damageData.Add(10);
	}
	
	private void SpawnBlazingTrail()
	{
		if (PlayerPref.Instance.sprintPerkA == 1 && Player.Instance.isSprinting)
		{
			// The first piece spawns at once. After that, a new piece spawns whenever the spawn
			// point is more than 4 units from the last one.
			if (blazingTrails.Count == 0)
			{
				oldBlazingTrail = Instantiate(blazingTrailPrefab, blazingTrailSpawn.position, blazingTrailSpawn.rotation) as Transform;
				blazingTrails.Add(oldBlazingTrail);
			}
			else if (Vector3.Distance(blazingTrailSpawn.position, blazingTrails[blazingTrails.Count - 1].position) > 4)
			{
				oldBlazingTrail = Instantiate(blazingTrailPrefab, blazingTrailSpawn.position, blazingTrailSpawn.rotation) as Transform;
				blazingTrails.Add(oldBlazingTrail);
			}
		}
	}
	
	private IEnumerator spawnFireworks()
	{	
		int i = 0;
		// Five fireworks, 0.5 seconds apart, cover about the length of a sprint.
		while (i < 5)
		{
			Instantiate(fireworks, blazingTrailSpawn.position, blazingTrailSpawn.rotation);
			yield return new WaitForSeconds(0.5f);
			++i;
		}
	}
	
	private void chargeHammer()
	{
		Instantiate(chargingTrail, chargingTrailSpawn.position, chargingTrailSpawn.rotation);
	}
	
	private void chargeSword()
	{
		Instantiate(chargeSwordTransform, chargingTrailSpawn.position, chargingTrailSpawn.rotation);
	}
	
}
