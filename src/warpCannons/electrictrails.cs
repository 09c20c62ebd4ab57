using UnityEngine;

public class electrictrails : MonoBehaviour {
	
	public Transform Player;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		CheckForDistanceToTrail();
		
		
		
	}
	
	void CheckForDistanceToTrail(){
		
		
		TrailRenderer trail = GetComponent<TrailRenderer>(); 
		
		// Within 20 units of the trail, the player loses one health per second.
		if (Vector3.Distance(trail.transform.position, Player.position) <20)
		{
			PlayerPref.Instance.curHealth -= Time.deltaTime;
			
			
		}
		
		
		
	}
	
	
	

}
