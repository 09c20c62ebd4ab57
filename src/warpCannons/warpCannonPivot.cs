/*
 * Runs the warp-cannon wave. It spawns four cannon prefabs at their spawn markers and exposes
 * activeWave, which the cannonBall scripts check before warping a cannon. Each second it compares
 * ArenaMaster's wave with the wave recorded at start; on a change, it clears activeWave and
 * destroys the four cannons and itself.
 */
using UnityEngine;

public class warpCannonPivot : MonoBehaviour {
	public static warpCannonPivot Instance;
	
	public int waveSpawned;
	public bool activeWave;
	public Transform warpCannonSpawn1;
	public Transform warpCannonSpawn2;
	public Transform warpCannonSpawn3;
	public Transform warpCannonSpawn4;
	public Transform warpCannon1;
	public Transform warpCannon2;
	public Transform warpCannon3;
	public Transform warpCannon4;
	
	
	
	
	void Awake () {
		Instance = this;	
	}
	
	
	
	// Use this for initialization
	void Start () {
		// The first check comes one second after start, so a wave change is noticed within about a
		// second.
		InvokeRepeating("checkIfActive", 1, 1);
		waveSpawned = ArenaMaster.Instance.wave;
		activeWave=true;
			
		
		Instantiate(warpCannon1,warpCannonSpawn1.position,warpCannonSpawn1.rotation);
		Instantiate(warpCannon2,warpCannonSpawn2.position,warpCannonSpawn2.rotation);
		Instantiate(warpCannon3,warpCannonSpawn3.position,warpCannonSpawn3.rotation);
		Instantiate(warpCannon4,warpCannonSpawn4.position,warpCannonSpawn4.rotation);
		
	}
	
	private void checkIfActive()
	{
		if (waveSpawned != ArenaMaster.Instance.wave)
		{
			Destroy();
		}
	}


	private void Destroy()
	{
		// Cleared first, so balls that land after this point stop warping and refiring cannons
		// that are being removed.
		activeWave=false;
		// The cannons are found by their clone names, the same names the cannonBall scripts look
		// up.
		GameObject cannon1 = GameObject.Find("cannon1(Clone)");
		GameObject cannon2 = GameObject.Find("cannon2(Clone)");
		GameObject cannon3 = GameObject.Find("cannon3(Clone)");
		GameObject cannon4 = GameObject.Find("cannon4(Clone)");
		
		Destroy(cannon1);
		Destroy(cannon2);
		Destroy(cannon3);
		Destroy(cannon4);
		Destroy(gameObject);
	}
	

}
