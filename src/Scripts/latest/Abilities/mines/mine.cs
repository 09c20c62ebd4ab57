/*
 * A mine that explodes and deals ArenaMaster's mine damage when the player comes within 5 units,
 * or explodes harmlessly after 10 s.
 */
using UnityEngine;

public class mine : MonoBehaviour {

	Transform player;
	public Transform boom;

	void Start () {

		// Needs an object tagged Player in the scene when the mine starts.
		player = GameObject.FindWithTag ("Player").transform;
		Invoke("Destroy", 10f);

	}

	void Update () {

		if (Vector3.Distance(transform.position, player.position) < 5){

			Instantiate(boom, transform.position, transform.rotation);
			Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.mineDamage, 11);
			Destroy(this.gameObject);
		}

	}

	void Destroy(){
		Instantiate(boom, transform.position, transform.rotation);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Toggles between white and red; any colour other than white becomes white.
	/// </summary>
	void changeColor(){

		if ( renderer.material.color == Color.white ){

			renderer.material.color = Color.red;
		}
		else{
			renderer.material.color = Color.white;
		}
	}

}
