/*
 * Runs the object-hunt wave. Each round places a cube, a sphere and a cylinder at three different
 * spawn points out of four, and names one of them as the target. The pickup scripts report touches
 * through checkPickup. A correct pickup counts toward pickupsForWin, and a wrong one costs
 * objectHuntDmg; either way a new round spawns, until the count reaches the goal. Update then
 * calls Destroy, which explodes the remaining three pickups, marks the wave done and removes this
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

public class objectHunt : MonoBehaviour {
	public Transform cube; //prefab
	public Transform sphere; //prefab
	public Transform cylinder; //prefab
	public Transform explosion;
	
	public int correctPickups; //amount of pickups the player has picked up
	public int pickupsForWin; //amount of pickups required to win
	
	public int chosenPickup; //plays random pickup
	public static objectHunt Instance; //instance for scripts
	
	public Transform spawn1; //spawn points
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	private Transform chosenSpawnPoint;
	
	
	private List<Transform> spawnPoints = new List<Transform>();
	private List<int> chosenSpawnPoints = new List<int>();
	private string pickupText;
	
	void Awake () {
		
		Instance = this;	
	}
	
	void Start () {
	
		correctPickups = 0;
		
		// Set in Start, so five correct pickups are always required whatever the inspector value
		// is.
		pickupsForWin = 5;
		
		spawnPoints.Add (spawn1);
		spawnPoints.Add (spawn2);
		spawnPoints.Add (spawn3);
		spawnPoints.Add (spawn4);
		
		Spawn();
		
	}
	
	void Update () {
		
		
		if (correctPickups == pickupsForWin)
		{
			Destroy();
		}
		
	}
	
	void Spawn(){
		
		
		GameObject blueSphere = GameObject.Find("blueSphere(Clone)");
		Destroy(blueSphere);
		GameObject greenCylinder = GameObject.Find("greenCylinder(Clone)");
		Destroy(greenCylinder);
		GameObject redCube = GameObject.Find("redCube(Clone)");
		Destroy(redCube);
		
		// Destroy takes effect only at the end of the frame, so Find still returns the old sphere
		// here. This branch therefore adds explosions whenever a previous round exists, and skips
		// them on the first call.
		if (GameObject.Find("blueSphere(Clone)")!=null)
		{
		Instantiate(explosion,blueSphere.transform.position,transform.rotation);
		Instantiate(explosion,greenCylinder.transform.position,transform.rotation);
		Instantiate(explosion,redCube.transform.position,transform.rotation);
		}
		
		chosenSpawnPoints.Clear();
		// Turning this object by a random yaw also turns every pickup spawned below, because they
		// take this rotation.
		transform.rotation = Quaternion.Euler(0,Random.Range(0.0f,360.0f),0);
		// The integer range gives 1, 2 or 3, matching the numbers the sphere, cube and cylinder
		// scripts pass to checkPickup.
		chosenPickup = Random.Range(1,4);
		
		
		// Rejection sampling picks three distinct indices out of four, so the inner loop always
		// ends. For example, [2,0,3] puts the cube at spawn3, the sphere at spawn1 and the
		// cylinder at spawn4.
		for (int i = 0; i<3; i++)
		{
			
			int chosenSpawnPoint = Random.Range(0,4);
			while (chosenSpawnPoints.Contains(chosenSpawnPoint))
			{
				chosenSpawnPoint = Random.Range(0,4);
			}
			chosenSpawnPoints.Add(chosenSpawnPoint);
			
		}
		
		if (chosenPickup == 1)
		{
			pickupText = "Collect the BLUE SPHERE!";
		}
		if (chosenPickup == 2)
		{
			pickupText = "Collect the RED CUBE!";
		}
		if (chosenPickup == 3)
		{
			pickupText = "Collect the GREEN CYLINDER!";
		}
		
		//chose 3 at random from 4, use spawn with prefab
		
		Instantiate(cube,spawnPoints[chosenSpawnPoints[0]].position,transform.rotation);
		Instantiate(sphere,spawnPoints[chosenSpawnPoints[1]].position,transform.rotation);
		Instantiate(cylinder,spawnPoints[chosenSpawnPoints[2]].position,transform.rotation);
		
		
	}
	
	public void checkPickup(int objectNumber) { // 1 - blue sphere, 2 - red cube, 3 - green cylinder
		
		if (objectNumber == chosenPickup)
		{
			correctPickups++;
		}
		else
		{
			Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.objectHuntDmg, 13);
		}
		// On the winning pickup, no new round spawns. This leaves the last three objects in place
		// for Destroy to find by name.
		if (correctPickups < pickupsForWin)
			Spawn();
		
	}
	
	void OnGUI() {
		
		if(!UI.Instance.skillPause) {
			
			
			
			
			GUI.Box(new Rect(0,0,350,40), "OBJECTIVE:" , UI.Instance.toolbarStyle);
			
			if (correctPickups == 1){
				
				GUI.Box(new Rect(0,40,400,50), pickupText + "\n" + correctPickups + "/" + pickupsForWin + " correct pickups" , UI.Instance.toolbarStyle);
			}
			else
			{
			GUI.Box(new Rect(0,40,400,50), pickupText + "\n" + correctPickups + "/" + pickupsForWin + " correct pickups" , UI.Instance.toolbarStyle);
			}
			
			
			
			
		}
		
	}
	
	/// <summary>
	/// Needs all three pickup clones to be present, because it reads their positions before
	/// destroying them.
	/// </summary>
	void Destroy() {
		
		GameObject blueSphere = GameObject.Find("blueSphere(Clone)");
		GameObject redCube = GameObject.Find("redCube(Clone)");
		GameObject greenCylinder = GameObject.Find("greenCylinder(Clone)");
		
		Instantiate(explosion,redCube.transform.position,transform.rotation);
		Instantiate(explosion,blueSphere.transform.position,transform.rotation);
		Instantiate(explosion,greenCylinder.transform.position,transform.rotation);
		
		
		Destroy(blueSphere);
		Destroy(redCube);
		Destroy(greenCylinder);
		ArenaMaster.Instance.waveDone = true;
		Destroy(gameObject);
		
		
	}
	
}
