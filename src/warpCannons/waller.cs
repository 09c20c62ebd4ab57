/*
 * Spawns a wall prefab every second at a random heading and a random offset of up to about 100
 * units on x and z, at this object's height. It destroys itself once ArenaMaster's wave number
 * changes.
 */
using UnityEngine;

public class waller : MonoBehaviour {
	
	public Transform prefab;
	public int waveSpawned;
	
	public Vector3 position;
	public Vector3 rotation;
	
	
	// Use this for initialization
	void Start () {
		
		
		InvokeRepeating("walls",0,1);
		InvokeRepeating("checkIfActive",1, 1);
		waveSpawned = ArenaMaster.Instance.wave;
		
	}
		
	void walls() {
		
		// The integer range gives whole-degree yaws from 0 to 359.
		rotation = new Vector3(0,Random.Range(0,360),0);
		position = new Vector3 (transform.position.x - Random.Range(-100,100),transform.position.y,transform.position.z - Random.Range(-100,100));
		
		
		
		
		Instantiate(prefab,position,Quaternion.Euler(rotation));
		
	}
			
	private void checkIfActive()
	{
		if (waveSpawned != ArenaMaster.Instance.wave)
		{
			Destroy(gameObject);
		}
	}
	
	
	

}
