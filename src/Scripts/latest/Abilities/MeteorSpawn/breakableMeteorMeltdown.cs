/*
 * A larger meteor that, on impact, damages only Enemy-tagged objects within its blast radius, then
 * explodes and breaks into debris. Instead of messaging colliders, it identifies each enemy by its
 * exact object name and calls AddjustCurrentHealth on the matching component, passing
 * MeteorSpawn.Instance.damageData. The debris pieces get layer 8, a trail1 script, a BoxCollider
 * and a Rigidbody, and the meteor itself is destroyed five seconds after impact.
 */
using UnityEngine;
using System.Collections.Generic;

public class breakableMeteorMeltdown : MonoBehaviour {

	public static breakableMeteorMeltdown Instance;

	public List<int> damageData;
    public Transform boom;

    public int damage;
    public int blastRadius;
    public int critDamage;
    public int critMultiplier;
    public int critChance;
    private int rolledNumber;

    public GameObject[] gos;
	
	void Awake () 
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {

	    // Perk D widens the blast from 40 to 50 units.
	    if (PlayerPref.Instance.meteorPerkD == 1)
            blastRadius = 50;
        else
            blastRadius = 40;

	    rigidbody.AddForce(0, -1800f, 0);

	}

	void Update () {
	
	}

	void OnCollisionEnter() {

        gos = GameObject.FindGameObjectsWithTag("Enemy");

        foreach(GameObject go in gos){
            // Distance is measured between object positions, not to collider surfaces, so a large
            // enemy whose centre lies just outside the radius takes no damage.
            if (Vector3.Distance(transform.position, go.transform.position) < blastRadius){

                // Names are compared exactly, so an enemy with any other name is skipped even when
                // it is in range. At most one branch matches each object.
                if (go.name == "bitbot(Clone)") {
                    go.GetComponent<enemyBitbot>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "boomer(Clone)") {
                    go.GetComponent<enemyBoomer>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "Agressor(Clone)") {
                    go.GetComponent<EnemyAgressor>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "_turretUpper") {
                    go.GetComponent<turret>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "powerCore(Clone)") {
                    go.GetComponent<powerCore>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "roamingball(Clone)") {
                    go.GetComponent<roamingBall>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }
                if (go.name == "spawnerModel") {
                    go.GetComponent<enemySpawner>().AddjustCurrentHealth(MeteorSpawn.Instance.damageData);
                }

            }
        }
        
		Instantiate(boom, transform.position, transform.rotation);
		Unparent();

		// Turning the collider into a trigger stops OnCollisionEnter from firing again.
		collider.isTrigger = true;
	}

	private void Unparent() {

		// Makes three passes over the children, and each pass sees only those not yet detached.
		for (int i = 0; i < 3; i++) {
			foreach (Transform child in transform)
			{
			    child.parent = null;

			    child.gameObject.layer = 8;
			    child.gameObject.AddComponent("trail1");
			    child.gameObject.AddComponent("BoxCollider");
			    child.gameObject.AddComponent("Rigidbody");
			}
		}

	    Destroy(this.gameObject, 5f );

	}
}
