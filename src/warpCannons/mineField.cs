/*
 * Scatters 20 mines every 12 seconds, each one unit above this object's height and within about 80
 * units on x and z, and removes itself when ArenaMaster's wave number changes.
 */
using UnityEngine;

public class mineField : MonoBehaviour {
	
	public Transform mine;
	private int waveSpawned;
	
	private Vector3 position;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("checkIfActive",1, 1);
		waveSpawned = ArenaMaster.Instance.wave;
		
		InvokeRepeating("randomSpawn",0,12);
	}
	
	void randomSpawn() {
		int mineAmount = 20;
		
		
		for (int i = 0;i<mineAmount;i++)
		{
			
			// Each mine gets a new random offset, and nothing checks for overlap, so mines can
			// land on top of each other.
			position = new Vector3 (transform.position.x - Random.Range(-80,80),transform.position.y+1,transform.position.z - Random.Range(-80,80));
			
			
			
			
			Instantiate(mine,position,transform.rotation);
		}
		
		
		
		
	}
	
	
	private void checkIfActive()
	{
		if (waveSpawned != ArenaMaster.Instance.wave)
		{
			Destroy(gameObject);
		}
	}
	

}
