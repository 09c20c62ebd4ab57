/*
 * A pillar that rises out of the ground, fires rifts at nearby enemies on a timer, then sinks and
 * destroys itself when its lifetime ends. It copies its lifetime from pillarSpawn at start and
 * keeps pillarSpawn's pillarPresent flag in step with its own, so pillarSpawn will not spawn
 * another pillar until this one is gone. Which rift pattern fires, and how often, depends on the
 * pillar perk flags in PlayerPref, which are read again on each shot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Pillar : MonoBehaviour {

	public static Pillar Instance;

	Transform firebreathPoint;
	public Transform stunBoom;

	/// <summary>
	/// Counts down in seconds to the next shot and is reset to 1 or 2 after each shot.
	/// </summary>
	public float rateOfFire;
	private bool canShoot;

	Transform player;

	public float lifetime;

	public bool pillarPresent = false;

	bool goDown;

	private List <GameObject> proximityTargets = new List<GameObject>();
	private List<int> damageData = new List<int>();

	public GameObject[] gos;

	private GameObject chosenEnemy;

	public Transform Rift;
	public Transform BigRift;

	public Transform RiftShooter1;
	public Transform RiftShooter2;
	public Transform RiftShooter3;
	public Transform RiftShooter4;

	void Awake () 
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	    
		rateOfFire = 2f;
		canShoot = true;
		// Copied once, so later changes to the lifetime level do not affect a pillar that is
		// already standing.
		lifetime = pillarSpawn.Instance.lifetime;

		// Both lookups need a tagged object in the scene; with none, FindWithTag returns null and
		// reading transform throws.
		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		player = GameObject.FindWithTag("Player").transform;
		pillarPresent = true;
        pillarSpawn.Instance.pillarPresent = true;

		goDown = false;
	}

	// Update is called once per frame
	void Update () {
	    
		if (rateOfFire <= 0) {

			// Perk B takes precedence when both A and B are set; with neither, a single rift is
			// fired.
			if (PlayerPref.Instance.pillarPerkA == 0 && PlayerPref.Instance.pillarPerkB == 0)
				SpawnOneRift();
            else if (PlayerPref.Instance.pillarPerkB == 1)
				SpawnRifts();
            else if (PlayerPref.Instance.pillarPerkA == 1)
				SpawnBigRift();

			// With perk C, the next shot comes after 1 s while the player stands within 20 units,
			// and after 2 s otherwise.
			if (PlayerPref.Instance.pillarPerkC == 1){
				if (Vector3.Distance(transform.position, player.position) < 20) {
					rateOfFire = 1f;
				}else {
					rateOfFire = 2f;
				}
			}else {
				rateOfFire = 2f;
			}
		}

		// The first shot comes about 2 s after start, because Start sets the countdown to 2.
		rateOfFire -= Time.deltaTime;	

		lifetime -= Time.deltaTime;	

		if (lifetime <= 0) {
			StartCoroutine("pillarLifetime");
		}

		// Rises at 50 units per second until it reaches y 0, so a pillar spawned at y -50 surfaces
		// in about one second.
		if (this.transform.position.y < 0 && !goDown) {
			this.transform.Translate(Vector3.up * Time.deltaTime * 50f);
		}

		// Once sinking starts, the pillar moves down 50 units per second for the 1 s before it is
		// destroyed.
		if (goDown){
		this.transform.Translate(Vector3.down * Time.deltaTime * 50f);
		}
	}

	/// <summary>
	/// Clears both presence flags and pillarSpawn.ignitedPillar only after the 1 s sink, so no new
	/// pillar can be spawned while this one is going down.
	/// </summary>
	IEnumerator pillarLifetime () {
		goDown = true;
		yield return new WaitForSeconds(1f);
        pillarPresent = false;
        pillarSpawn.Instance.pillarPresent = false;
        pillarSpawn.Instance.ignitedPillar = false;
        Destroy (this.gameObject);
	}

    /// <summary>
    /// Random.Range with ints excludes its upper bound, so the index runs from 1 to Length - 1.
    /// </summary>
    void FindEnemySniperPillar()
    {

        gos = GameObject.FindGameObjectsWithTag("Enemy");
        chosenEnemy = gos[Random.Range(1, gos.Length)];

        SniperPillar();

    }

    /// <summary>
    /// Dispatches by exact object name and passes this pillar's own damageData list; enemies with
    /// other names are left untouched.
    /// </summary>
    void SniperPillar() {

        if (chosenEnemy.name == "bitbot(Clone)") {
            chosenEnemy.GetComponent<enemyBitbot>().AddjustCurrentHealth(damageData);
        }
        if (chosenEnemy.name == "boomer(Clone)") {
            chosenEnemy.GetComponent<enemyBoomer>().AddjustCurrentHealth(damageData);
        }
        if (chosenEnemy.name == "Agressor(Clone)") {
            chosenEnemy.GetComponent<EnemyAgressor>().AddjustCurrentHealth(damageData);
        }	
    }

    /// <summary>
    /// Each rift method counts the Enemy-tagged colliders within 40 units and fires only if it
    /// finds at least one. The list is cleared afterwards, so the next shot starts empty. This
    /// pattern fires one Rift from each of the four shooter points.
    /// </summary>
    void SpawnRifts () {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 40f);

        foreach (Collider hit in hitColliders) {
            if (hit.tag == "Enemy") {
                proximityTargets.Add(hit.gameObject);
            }
        }
        if (proximityTargets.Count != 0){

            Instantiate(Rift, RiftShooter1.position, RiftShooter1.rotation);
            Instantiate(Rift, RiftShooter2.position, RiftShooter2.rotation);
            Instantiate(Rift, RiftShooter3.position, RiftShooter3.rotation);
            Instantiate(Rift, RiftShooter4.position, RiftShooter4.rotation);

        }
        proximityTargets.Clear();
    }

    void SpawnBigRift () {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 40f);

        foreach (Collider hit in hitColliders) {
            if (hit.tag == "Enemy") {
                proximityTargets.Add(hit.gameObject);
            }
        }
        if (proximityTargets.Count != 0){

            Instantiate(BigRift, RiftShooter1.position, RiftShooter1.rotation);

        }
        proximityTargets.Clear();
	}

	void SpawnOneRift() {
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 40f);

		foreach (Collider hit in hitColliders) {
			if (hit.tag == "Enemy") {
				proximityTargets.Add(hit.gameObject);
			}
		}
		if (proximityTargets.Count != 0){

			Instantiate(Rift, RiftShooter1.position, RiftShooter1.rotation);

		}
		proximityTargets.Clear();
	}

	/// <summary>
	/// Sends Stun with a value of 3 to every collider within 25 units, not only enemies; receivers
	/// without a Stun method ignore it.
	/// </summary>
	public void AOEstun(){
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 25f);

		foreach (Collider hit in hitColliders) {
			hit.SendMessageUpwards("Stun", 3f, SendMessageOptions.DontRequireReceiver);
		}

		Instantiate(stunBoom, transform.position, transform.rotation);
	}
}
