/*
 * Raises a temporary rail model out of the ground and later sinks and removes it, on a fixed
 * timeline. The model spawns at y -7.6. From 3 seconds it rises at speed until it reaches y 4.2
 * and stops the particles. At 13 seconds it starts sinking, and at 16 seconds the model and this
 * object are destroyed.
 */
using UnityEngine;

public class temporaryRailsDestroy : MonoBehaviour {
	
	public Transform boom;
	private Transform instantiatedModel;
	
	private bool ready;
	private bool readyToDown;
	
	public Transform railModel;
	
	public ParticleSystem part;
	
	
	
	
	public float speed = 10f;
	
	
	
	
	// Use this for initialization
	void Start () {
		
		readyToDown = false;
		ready = false;
		
		Invoke("goDown",13);
		Invoke("Destroy",16);
		Invoke("readyToRise",3);
		
		// The rail model is a separate object, so Destroy must remove it explicitly as well as
		// this object.
		instantiatedModel = Instantiate(railModel,new Vector3(transform.position.x,-7.6f,transform.position.z),transform.rotation) as Transform;
		
		
		
		
		
		
	}
	
	void Update() {
		if (ready){
			
			// At the default speed of 10, the 11.8-unit climb takes about 1.2 seconds, and then
			// the particles stop.
			if (instantiatedModel.position.y < 4.2f)
			{
				
				instantiatedModel.position += new Vector3 (0, Time.deltaTime * speed,0);
			}
			else
			{
				part.Stop();
				
			}
		}
		else {
			
			if (readyToDown)
			{
				// The model sinks for the 3 seconds between goDown and Destroy, which is about 30
				// units at the default speed.
				instantiatedModel.position += new Vector3 (0, - (Time.deltaTime * speed),0);
				
			}
			
			
			
		}
		
		
	}
	
	
	void Destroy()
	{
		readyToDown = true; 
		Destroy(instantiatedModel.gameObject);
		Destroy(gameObject);
		
	}
	
	void readyToRise()
	{
		ready = true;
	}
	
	void goDown()
	{
		ready = false;
		readyToDown = true;
	}
	
	
	
	
}
