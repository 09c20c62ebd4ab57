/*
 * Spawns player tornadoes. Once a second, rollTornado recomputes the shared damage value that each
 * tornado reads on every damage tick. tornado() casts the next free slot allowed by
 * PlayerPref.Instance.tornadoLevel, in order 1, 2, 3. The tornado*Present flags are set here and
 * by each tornado's Start, and each tornado's destroy coroutine clears its own flag.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class tornadoSpawn : MonoBehaviour
{


	public static tornadoSpawn Instance;

	public List<Transform> Tornadoes = new List<Transform>();

	public Transform tornadoTransform1;
	public Transform tornadoTransform2;
	public Transform tornadoTransform3;
	public Transform tornadoSpawnLVL3_1;
	public Transform tornadoSpawnLVL3_2;
    /// <summary>
    /// damage is stored as a negative number, and the tornado scripts multiply it by critMultiplier
    /// on a crit.
    /// </summary>
    public bool standingNearPillar;

    public int damage;
    public int manaCost;

    public bool tornado1Present;
    public bool tornado2Present;
    public bool tornado3Present;
    public bool tornado1up;
    public bool tornado2up;
    public bool tornado3up;

	void Awake()
	{
		Instance = this;
	}

    // Use this for initialization
    void Start()
    {
        manaCost = 33;
        tornado1Present = false;
        tornado2Present = false;
        tornado3Present = false;
        standingNearPillar = false;
        // Damage is first computed at 0 seconds and refreshed every second, so PlayerPref changes
        // show up within about a second.
        InvokeRepeating("rollTornado", 0f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void rollTornado() {
        if (PlayerPref.Instance.tornadoLevel == 1)
        {
            // Every branch uses the same formula: with baseDamage 10 and level 4, 10/2f + 2 = 7,
            // so damage is -7.
            damage = -Mathf.RoundToInt((PlayerPref.Instance.baseDamage/2f + PlayerPref.Instance.level/2));
        }
        if (PlayerPref.Instance.tornadoLevel == 2)
        {
            damage = -Mathf.RoundToInt((PlayerPref.Instance.baseDamage/2f + PlayerPref.Instance.level/2));
        }
        else
            damage = -Mathf.RoundToInt((PlayerPref.Instance.baseDamage/2f + PlayerPref.Instance.level/2));
    }

    /// <summary>
    /// Level 1 allows one tornado, level 2 up to two and level 3 up to three; a call fills only the
    /// lowest free slot.
    /// </summary>
    public void tornado() {
        if (PlayerPref.Instance.tornadoLevel == 1)
        {
            // Mana is checked against manaCost, but it is deducted only when
            // Player.Instance.hammerOff is true.
            if (!tornado1Present && manaCost <= PlayerPref.Instance.curMana)
            {
                Instantiate(tornadoTransform1, transform.position, transform.rotation);
                tornado1Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
        }

        else if (PlayerPref.Instance.tornadoLevel == 2)
        {
            if (!tornado1Present && manaCost <= PlayerPref.Instance.curMana)
            {
                Instantiate(tornadoTransform1, transform.position, transform.rotation);
                tornado1Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
            else if (tornado1Present && manaCost <= PlayerPref.Instance.curMana && !tornado2Present)
            {
                Instantiate(tornadoTransform2, transform.position, transform.rotation);
                tornado2Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
        }


        else if (PlayerPref.Instance.tornadoLevel == 3)
        {
            if (!tornado1Present && manaCost <= PlayerPref.Instance.curMana)
            {
                Instantiate(tornadoTransform1, transform.position, transform.rotation);
                tornado1Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
            else if (tornado1Present && manaCost <= PlayerPref.Instance.curMana && !tornado2Present)
            {
                Instantiate(tornadoTransform2, transform.position, transform.rotation);
                tornado2Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
            else if (tornado1Present && manaCost <= PlayerPref.Instance.curMana && tornado2Present && !tornado3Present)
            {
                Instantiate(tornadoTransform3, transform.position, transform.rotation);
                tornado3Present = true;
                if (Player.Instance.hammerOff)
                {
                    PlayerPref.Instance.curMana -= manaCost;
                }
                TP_Animator.Instance.CastUp();
            }
        }
	}
}
