/*
 * Runs a two-step teleport. The first use drops a sphere marker at the caster. The next use moves
 * the player to that marker, then drops a fresh marker at the caster's position. Each use costs
 * mana and locks the skill for cooldown seconds. Update counts secondsToUse down for display while
 * locked and clamps it at 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour {

    public static Blink Instance;
    public Transform blinkSphere;
    public Transform player;
    bool present;
    public int cooldown;
    public float secondsToUse;
    public bool canUse;
	public int manaCost;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        canUse = true;
        present = false;
        cooldown = 5;
        secondsToUse = cooldown;
        manaCost = 30;
    }
    
    // Update is called once per frame
    void Update () {
        if (!canUse){
            secondsToUse -= Time.deltaTime;
        }
        if (secondsToUse < 0){
            secondsToUse = 0;
        }
    }
        
    IEnumerator useBlink() {
        // Mana must be strictly greater than manaCost, so 30 mana is not enough for a cost of 30.
        if (canUse &&  PlayerPref.Instance.curMana > manaCost)
        {
	        if (!present) {
	            canUse = false;
	            present = true;
	            Instantiate(blinkSphere, transform.position, transform.rotation);
	            PlayerPref.Instance.curMana-= manaCost;
	            yield return new WaitForSeconds(cooldown);
	            secondsToUse = cooldown;
	            canUse = true;
	
	        }
	        else {
	            canUse = false;
	            present = false;
	            // Instantiate names clones with a "(Clone)" suffix, which is how the marker is
	            // found by name.
	            Transform sphere = GameObject.Find("blinkSphere(Clone)").transform;
	            Destroy(sphere.gameObject);
				Instantiate(blinkSphere, transform.position, transform.rotation);
	            present = true;
	            // Destroy is deferred to the end of the frame, so the destroyed marker's position
	            // can still be read here.
	            player.position = sphere.position;
	            PlayerPref.Instance.curMana-= manaCost;
	            // canUse stays false for the whole wait, which is what blocks a repeat cast.
	            yield return new WaitForSeconds(cooldown);
	            secondsToUse = cooldown;
	            canUse = true;

	        }
        }
	}
}
