/*
 * A projectile pushed forward on start. When it touches the arena floor, a wall or any enemy, it
 * explodes. The explosion deals a critical tornado hit to every recognised enemy within 20 units,
 * then the object destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class miniTornadoBoom : MonoBehaviour {
	
	public List<int> damageData;
	public GameObject[] gos;
	
	int speed;
	int critMultiplier;
	int critDamage;
	int range;
	
	public Transform boom;
	
	void Start () {
		range = 20;
		critMultiplier = PlayerPref.Instance.critMultiplier;
		// Damage is fixed at start as the tornado damage times the player's crit multiplier; for
		// example 30 × 2 = 60.
		critDamage = tornadoSpawn.Instance.damage * critMultiplier;
		speed = 200;
		rigidbody.AddForce(transform.forward * speed);
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "arena" || collision.gameObject.tag == "arenawall" || collision.gameObject.tag == "Enemy") {
			Explode();
		}
	}
	
	void Explode () {
		Instantiate(boom, transform.position, transform.rotation);	
		// The entries are amount, crit flag 1 and spell index 6, the layout AddjustCurrentHealth
		// reads.
		damageData.Add(critDamage);
		damageData.Add(1);
		damageData.Add(6);
	
		gos = GameObject.FindGameObjectsWithTag("Enemy");
        // Enemy components are chosen by exact object name; objects with other names take no
        // damage.
        foreach (GameObject go in gos) {
            if (Vector3.Distance(transform.position, go.transform.position) < range) {
                if (go.name == "bitbot(Clone)") {
                        go.GetComponent<enemyBitbot>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "boomer(Clone)") {
                        go.GetComponent<enemyBoomer>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "Agressor(Clone)") {
                        go.GetComponent<EnemyAgressor>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "_turretUpper") {
                        go.GetComponent<turret>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "powerCore(Clone)") {
                        go.GetComponent<powerCore>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "roamingball(Clone)") {
                        go.GetComponent<roamingBall>().AddjustCurrentHealth (damageData);
                    }
                if (go.name == "spawnerModel") {
                        go.GetComponent<enemySpawner>().AddjustCurrentHealth (damageData);
                    }
            }
        }
        Destroy(gameObject);
	} 
}
