/*
 * Projectile pushed forward with force speed at spawn and removed after 3 seconds or on collision;
 * hitting a Player-tagged object first applies the negated ArenaMaster.spawnerDmg to the player.
 */
using UnityEngine;

public class helidroneProjectile : MonoBehaviour {

	public int speed = 1500;
	public Transform boom;
	public int damage;
	private float lifetime;


	// Use this for initialization
	void Start () {
		lifetime = 5f;
		damage = 1;
		rigidbody.AddForce(transform.forward * speed);
		Destroy(gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
		lifetime -= Time.deltaTime;

		if(lifetime < 0f){
			lifetime = 0f;
		}
		if(lifetime == 0f){
			Destroy();
		}
	}

	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag != "Player"){
			Destroy();
		}
		else{
			Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.spawnerDmg, 6);
			Destroy();
		}
	}

	void Destroy(){
		Destroy(this.gameObject);
	}
}
