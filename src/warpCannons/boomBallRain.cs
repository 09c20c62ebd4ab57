/*
 * Drops a prefab every two seconds at a random spot around this object, and removes itself once
 * ArenaMaster's wave number no longer matches the wave recorded at start.
 */
using UnityEngine;

public class boomBallRain : MonoBehaviour {
	
	public Transform prefab;
	private int waveSpawned;
	
	public Vector3 position;
	
	
	// Use this for initialization
	void Start () {
		
		
		InvokeRepeating("checkIfActive",1, 1);
		waveSpawned = ArenaMaster.Instance.wave;
		InvokeRepeating("rainBalls",0,2);
		
		
		
		
		
	}
		
	void rainBalls() {
		
		// The integer Random.Range gives -100 to 99, so subtracting it puts x and z between 99
		// below and 100 above this object, with y 200 units up.
		position = new Vector3 (transform.position.x - Random.Range(-100,100),transform.position.y+200,transform.position.z - Random.Range(-100,100));
		
		
		
		
		Instantiate(prefab,position,Quaternion.Euler(Vector3.left));
		
	}
	
	
	private void checkIfActive()
	{
		if (waveSpawned != ArenaMaster.Instance.wave)
		{
			Destroy(gameObject);
		}
	}
	
	
}
