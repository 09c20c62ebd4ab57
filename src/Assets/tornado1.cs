/*
 * Drives the first tornado slot. It pushes off forward, then wanders with a random velocity and
 * hits everything within range every 0.3 seconds. It sinks and removes itself when its lifetime
 * runs out, when the tornado skill is deselected, or when it touches arena geometry. Start sets
 * tornadoSpawn.tornado1Present and schedules the damage, wander and perk timers. Update drains
 * lifetime and applies the wander velocity. The destroy coroutine clears the flag, so tornadoSpawn
 * can cast this slot again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class tornado1 : MonoBehaviour {

    public Collider[] colliderArray;
	public static tornado1 Instance;
	public List<int> damageData;
	public GameObject[] gos;
	public bool tornadoPresent;
    bool twoseconds;
    bool beingDestroyed;
    bool nearPillar;
    bool pillarDamage;
    public int speed;
    public float range;
    public float particleLifetime, particleEmitterRate;
    public float lifetime;


    int rolledNumber;
    public int isCrit;
    public int critMultiplier, critChance;

    int newX, newZ;

    public ParticleSystem particleSystem;
    public Transform boomMiniTornado;
    public Transform roamingMiniTornado;
    public Transform boomMiniTornadoSpawn;

    
	// Use this for initialization
	void Start () {

        particleEmitterRate = 60;
        particleLifetime = 0.8f;
        range = 20;

		Instance = this;

        tornadoPresent = true;
        twoseconds = false;
        beingDestroyed = false;

        speed = 100;

        critMultiplier = PlayerPref.Instance.critMultiplier;
        lifetime = PlayerPref.Instance.tornadoLifetime;
		// Damage ticks begin immediately and repeat every 0.3 seconds for as long as the object
		// exists.
		InvokeRepeating("stateDamage", 0f, 0.3f);

		tornadoSpawn.Instance.tornado1Present = true;

        
        // This is a single push along the facing direction; from 2 seconds on, Update replaces the
        // velocity with the newPath heading.
        rigidbody.AddForce(transform.forward * speed);
        InvokeRepeating("newPath", 2, 0.2f);

		if (PlayerPref.Instance.tornadoPerkC == 1)
			{
				InvokeRepeating("ShootBoomMiniTornado", 1f, 2f);
			}
		if (PlayerPref.Instance.tornadoPerkD == 1)
			{
				InvokeRepeating("ShootRoamingMiniTornado", 1f, 3f);
			}
        
	}

    void Update() {
        // The roll is 0..99 each frame, so stateDamage crits when it is below critChance, making
        // critChance a percent: a value of 25 crits on rolls 0..24.
        rolledNumber = Random.Range(0, 100);
        lifetime -= Time.deltaTime;

        if (lifetime <= 0)
            StartCoroutine("destroy");
        
        // newPath rerolls the heading every 0.2 seconds; once sinking starts, destroy's downward
        // velocity is left in place.
        if (twoseconds && !beingDestroyed)
        {
            gameObject.rigidbody.velocity = new Vector3(newX, 0, newZ);
        }
        
        if (!UI.Instance.tornadoChosen && !beingDestroyed)
            StartCoroutine("destroy");
    }

    /// <summary>
    /// At tornado level 1, touching either the arena floor or the wall ends the tornado; at higher
    /// levels, only the wall does.
    /// </summary>
    void OnTriggerEnter(Collider collision) {
        if (PlayerPref.Instance.tornadoLevel == 1)
        {
            if (collision.gameObject.tag == "arena" || collision.gameObject.tag == "arenawall")
                StartCoroutine("destroy");
        }
        else if (PlayerPref.Instance.tornadoLevel > 1)
        {
            if (collision.gameObject.tag == "arenawall")
                StartCoroutine("destroy");
        }
    }

    /// <summary>
    /// Stops emission and sinks at 10 units per second for 4 seconds, then frees the slot in
    /// tornadoSpawn and destroys the object.
    /// </summary>
    IEnumerator destroy()
    {

        particleSystem.Stop();
        beingDestroyed = true;
        gameObject.rigidbody.velocity = new Vector3(0, -10, 0);
        yield return new WaitForSeconds(4);

        tornadoSpawn.Instance.tornado1Present = false;
        Destroy(gameObject);
    }

    void newPath() {
        // Integer Random.Range excludes its max, so each axis speed falls in -20..24.
        newX = Random.Range(-20, 25);
        newZ = Random.Range(-20, 25);
        twoseconds = true;
    }

	/// <summary>
	/// Sends every collider within range a three-int list of damage, crit flag (1 or 0) and a fixed
	/// 6. The damage is tornadoSpawn.damage, multiplied by critMultiplier on a crit, so -7 with a
	/// multiplier of 2 gives -14. The shared list is cleared right after sending.
	/// </summary>
	public void stateDamage()
	{
		if (rolledNumber < critChance)
		{
			int crit_value = tornadoSpawn.Instance.damage * critMultiplier;
			damageData.Add(crit_value);
			damageData.Add(1);
			damageData.Add(6);

			Collider[] targetsInDamageArea = Physics.OverlapSphere(transform.position, range);

			foreach (Collider go in targetsInDamageArea)
			{
				go.SendMessageUpwards("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
			}
			damageData.Clear();
		}
		else
		{
			int noncrit_value = tornadoSpawn.Instance.damage;
			damageData.Add(noncrit_value);
			damageData.Add(0);
			damageData.Add(6);


			Collider[] targetsInDamageArea = Physics.OverlapSphere(transform.position, range);

			foreach (Collider go in targetsInDamageArea)
			{
				go.SendMessageUpwards("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
			}
			damageData.Clear();
		}
	}

    /// <summary>
    /// Each call adds 0.1 to particle lifetime while it is under 4, adds 3 to emission while it is
    /// under 150 (60 reaches 150 after 30 calls), and adds 0.2 to range with no cap.
    /// </summary>
    public void buffSize()
    {
        if (particleLifetime < 4.0f)
            particleLifetime += 0.1f;

        if (particleEmitterRate < 150)
            particleEmitterRate += 3;

        range += 0.2f;
        particleSystem.startLifetime = particleLifetime;
        particleSystem.emissionRate = particleEmitterRate;
    }

    /// <summary>
    /// Adds one second to the remaining life.
    /// </summary>
    public void buffTIme()
    {
        lifetime++;
    }

	/// <summary>
	/// With perk C this repeats every 2 seconds; perk D repeats ShootRoamingMiniTornado every 3
	/// seconds from the same spawn point.
	/// </summary>
	void ShootBoomMiniTornado()
	{
		Instantiate(boomMiniTornado, boomMiniTornadoSpawn.position, boomMiniTornadoSpawn.rotation);
	}

	void ShootRoamingMiniTornado()
	{
		Instantiate(roamingMiniTornado, boomMiniTornadoSpawn.position, boomMiniTornadoSpawn.rotation);
	}
}
