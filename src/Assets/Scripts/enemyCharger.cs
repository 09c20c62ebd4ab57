using UnityEngine;
using System.Collections;

/// <summary>
/// Physics projectile pushed forward once. It explodes on its first collision with anything but the
/// player's or its own kind, and it never lives longer than 10 seconds.
/// </summary>
public class enemyCharger : MonoBehaviour {

	//config
	public float waitTime;

	//control== when on straight aways==
	public int chargeSpeed = 7;
	private bool appliedChargeForce;

	//stats
	public int impactDamage = 50;

	//graphics
	public Transform CreditText;
	public Transform XPText;
	public Transform boom;
	public Transform lineSpawn;
	public Transform line;

	//hit collider
	private ControllerColliderHit hit;

	private bool chargeReady;
	private Vector3 boomPosition; //so that boom recieves the charger's  position on impact, but charger gets destroyed first

	// Use this for initialization
	void Awake () {
		// Awake and Start both schedule removal at 10 seconds, so the lifetime is capped even if
		// the charge never lands.
		Destroy(gameObject, 10);
	}

	void Start(){
		appliedChargeForce = false;
		waitTime = 0;
		// Charge sets appliedChargeForce, so the Update path can never push a second time.
		Invoke("Charge", waitTime);
		Destroy(gameObject, 10);
	}
		
	// Update is called once per frame
	void Update () {

		if(chargeReady == false){
			StartCoroutine("waitForCharge");
		}
		else if(chargeReady == true && appliedChargeForce == false){
			Charge();
		}
		

	}

	IEnumerator waitForCharge(){
		yield return new WaitForSeconds(waitTime);
		chargeReady = true;

	}

	void OnCollisionEnter(Collision collision) {

		// Every tag except Player and stormCharger explodes here without dealing damage. Hits on
		// stormCharger do nothing.
		if(collision.gameObject.tag != "Player" && collision.gameObject.tag != "stormCharger"){ //if hitting arena or spell objective
			boomPosition = new Vector3(transform.position.x,transform.position.y,transform.position.z); //temporarily assign boom at charger's position for the animation

			Instantiate(boom, boomPosition, transform.rotation); //instatntiate boom at charger's old position
			Destroy(gameObject); //destroy charger
		}
		else if(collision.gameObject.tag == "arena"){
			Instantiate(boom, transform.position, transform.rotation); //instatntiate boom at charger's old position
			Destroy(gameObject); //destroy charger
		}
		else if(collision.gameObject.tag == "Player"){ //if hitting player, deal damage
			Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.chargerDmg,4);
			Instantiate(boom, transform.position, transform.rotation); //instatntiate boom at charger's old position
			Destroy(gameObject); //destroy charger
		}

	}

	void ShootLine(){
		Instantiate(line, lineSpawn.position, lineSpawn.rotation);
	}

	void Charge(){
		appliedChargeForce = true;
		// A single push with the default force mode. After this, only physics moves the charger.
		rigidbody.AddForce(transform.forward * chargeSpeed);
	}
}
