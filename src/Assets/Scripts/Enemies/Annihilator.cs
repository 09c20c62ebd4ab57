using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Charges while the player is near, then drops three waves of meteors on randomly chosen spawn
/// points.
/// </summary>
public class Annihilator : MonoBehaviour 
{
	public Transform Player;
	public Transform distance;
	public Transform meteor;
	public Transform meteorParticle;
	
	//These are the chosenSpawns that will be replaced by the function, the refers to the ones derived for the list
	public Transform chosenSpawn1;
	public Transform chosenSpawn2;
	public Transform chosenSpawn3;
	public Transform chosenSpawn4;
	public Transform chosenSpawn5;
	public Transform chosenSpawn6;
	public Transform chosenSpawn7;
	public Transform chosenSpawn8;
	public Transform chosenSpawn9;
	public Transform chosenSpawn10;
	public Transform chosenSpawn11;
	public Transform chosenSpawn12;
	public Transform chosenSpawn13;
	public Transform chosenSpawn14;
	public Transform chosenSpawn15;
	public Transform chosenSpawn16;
	public Transform chosenSpawn17;
	public Transform chosenSpawn18;
	public Transform chosenSpawn19;
	public Transform chosenSpawn20;
	
	//Horizontal rows of the cylender, named by alphabet
	//This is the first row, giving its a
	public Transform a1;
	public Transform a2;
	public Transform a3;
	public Transform a4;
	public Transform a5;
	public Transform a6;
	public Transform a7;
	//Second row, gets b
	public Transform b1;
	public Transform b2;
	public Transform b3;
	public Transform b4;
	public Transform b5;
	public Transform b6;
	public Transform b7;
	//etc
	public Transform c1;
	public Transform c2;
	public Transform c3;
	public Transform c4;
	public Transform c5;
	public Transform c6;
	public Transform c7;
	
	public Transform d1;
	public Transform d2;
	public Transform d3;
	public Transform d4;
	public Transform d5;
	public Transform d6;
	
	public Transform e1;
	public Transform e2;
	public Transform e3;
	public Transform e4;
	public Transform e5;
	public Transform e6;
	public Transform e7;
	
	public Transform f1;
	public Transform f2;
	public Transform f3;
	public Transform f4;
	public Transform f5;
	public Transform f6;
	public Transform f7;
	
	public Transform g1;
	public Transform g2;
	public Transform g3;
	public Transform g4;
	public Transform g5;
	public Transform g6;
	public Transform g7;
	
	public Transform h1;
	public Transform h2;
	public Transform h3;
	public Transform h4;
	public Transform h5;
	public Transform h6;
	public Transform h7;
	
	public bool drawButtons;
	
	/// <summary>
	/// With maxCharge at 100, curCharge reads directly as the percentage shown in OnGUI.
	/// </summary>
	public float maxCharge;
	public float curCharge;
	public float chargeBarWidth;
	
	public int distanceToActivate;
	
	public Animation chargingAnimation;
	
	void Start(){
		maxCharge = 100;
		curCharge = 0;
		drawButtons = false;
		// Distance is measured from the distance transform, not from this object.
		distanceToActivate = 8;
		//to get the transform of the only player, finds it from the tag
		Player = GameObject.FindWithTag("Player").transform;
	}

	void Update (){
		//determines its xxx in width and maximum and current charge again, depending on how long it's been active
		chargeBarWidth =  Screen.width / (maxCharge/curCharge);
		
		//determines the distance the player needs to be for the animation to engage
		if (Vector3.Distance(distance.position, Player.position) < distanceToActivate)
		{			
			//engages the animation when the player comes into range, the charging thing
			foreach (AnimationState state in animation)
				{
					// Charge is added once per animation state, so with one state it gains 12 per
					// second and fills 100 in about 8.3 seconds.
					state.speed = 1;
					drawButtons = true;
					curCharge += Time.deltaTime * 12;
				}
		}
			else
				{
					//if not, it disengages the animation
				foreach (AnimationState state in animation)
					{
						// Out of range the animation runs at a tenth of its speed rather than
						// stopping, and the charge built so far is kept.
						state.speed = .1f;
						drawButtons = false;
					}
				}
	}
	
	/// <summary>
	/// Runs after Update, so the charge added this frame is clamped and checked in the same frame.
	/// </summary>
	void LateUpdate(){
		// The clamp is needed for the equality check below. Charge grows by fractional steps and
		// would otherwise step past 100 without ever equalling it, so the shower would never
		// start.
		if (curCharge > maxCharge)
			curCharge = maxCharge;
		
		//whenever the current charge equals the max charge, it goes through the function
		if(curCharge == maxCharge)
		{
			//starts the coroutine
			StartCoroutine("MeteorShower");
			//this just sets the charge back to 0;
			curCharge = 0;
		}
	}
	
	/// <summary>
	/// The bar is drawn only while the player is in range. It spans the screen width when charge is
	/// full.
	/// </summary>
	void OnGUI(){
		if(drawButtons){
			//for the charging thing
			GUI.Box(new Rect(0, Screen.height - 20 , chargeBarWidth, 20), "Annihilator: " + Mathf.RoundToInt(curCharge) +"%");
		}
	}
	
	//the animation that deals with the annihilator. Crappy coroutine
	IEnumerator MeteorShower()
	{
		//again, private gets no errors and it is within class
		List<Transform>meteorSpawn = new List<Transform>();
		
		//has a name on the list, that means that they can be called upon
		meteorSpawn.Add (a1);
		// The list ends with 55 entries, since row d has only six. Random.Range(0, 55) below uses
		// an exclusive int upper bound, giving indices 0 to 54. Adding or removing a spawn point
		// means changing that bound.
		meteorSpawn.Add (a2);
		meteorSpawn.Add (a3);
		meteorSpawn.Add (a4);
		meteorSpawn.Add (a5);
		meteorSpawn.Add (a6);
		meteorSpawn.Add (a7);
		
		meteorSpawn.Add (b1);
		meteorSpawn.Add (b2);
		meteorSpawn.Add (b3);
		meteorSpawn.Add (b4);
		meteorSpawn.Add (b5);
		meteorSpawn.Add (b6);
		meteorSpawn.Add (b7);
		
		meteorSpawn.Add (c1);
		meteorSpawn.Add (c2);
		meteorSpawn.Add (c3);
		meteorSpawn.Add (c4);
		meteorSpawn.Add (c5);
		meteorSpawn.Add (c6);
		meteorSpawn.Add (c7);
		
		meteorSpawn.Add (d1);
		meteorSpawn.Add (d2);
		meteorSpawn.Add (d3);
		meteorSpawn.Add (d4);
		meteorSpawn.Add (d5);
		meteorSpawn.Add (d6);
		
		meteorSpawn.Add (e1);
		meteorSpawn.Add (e2);
		meteorSpawn.Add (e3);
		meteorSpawn.Add (e4);
		meteorSpawn.Add (e5);
		meteorSpawn.Add (e6);
		meteorSpawn.Add (e7);

		meteorSpawn.Add (f1);
		meteorSpawn.Add (f2);
		meteorSpawn.Add (f3);
		meteorSpawn.Add (f4);
		meteorSpawn.Add (f5);
		meteorSpawn.Add (f6);
		meteorSpawn.Add (f7);
		
		meteorSpawn.Add (g1);
		meteorSpawn.Add (g2);
		meteorSpawn.Add (g3);
		meteorSpawn.Add (g4);
		meteorSpawn.Add (g5);
		meteorSpawn.Add (g6);
		meteorSpawn.Add (g7);
		
		meteorSpawn.Add (h1);
		meteorSpawn.Add (h2);
		meteorSpawn.Add (h3);
		meteorSpawn.Add (h4);
		meteorSpawn.Add (h5);
		meteorSpawn.Add (h6);
		meteorSpawn.Add (h7);
		
		//to randomly pick a value within the boundaries, starting on 0 and ending at 54, creates a list again.
		chosenSpawn1 = meteorSpawn [Random.Range(0, 55)];
		// Each pick is independent, so the same point can be chosen more than once. An unassigned
		// row field leaves a null in the list, which throws when its position is read.
		chosenSpawn2 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn3 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn4 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn5 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn6 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn7 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn8 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn9 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn10 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn11 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn12 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn13 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn14 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn15 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn16 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn17 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn18 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn19 = meteorSpawn [Random.Range(0, 55)];
		chosenSpawn20 = meteorSpawn [Random.Range(0, 55)];
		
		
		// First wave of 20 meteors, one per chosen point.
		Instantiate(meteor, chosenSpawn1.position, chosenSpawn1.rotation);
		Instantiate(meteor, chosenSpawn2.position, chosenSpawn2.rotation);
		Instantiate(meteor, chosenSpawn3.position, chosenSpawn3.rotation);
		Instantiate(meteor, chosenSpawn4.position, chosenSpawn4.rotation);
		Instantiate(meteor, chosenSpawn5.position, chosenSpawn5.rotation);
		Instantiate(meteor, chosenSpawn6.position, chosenSpawn6.rotation);
		
		Instantiate(meteor, chosenSpawn7.position, chosenSpawn7.rotation);
		Instantiate(meteor, chosenSpawn8.position, chosenSpawn8.rotation);
		Instantiate(meteor, chosenSpawn9.position, chosenSpawn9.rotation);
		Instantiate(meteor, chosenSpawn10.position, chosenSpawn10.rotation);
		Instantiate(meteor, chosenSpawn11.position, chosenSpawn11.rotation);
		Instantiate(meteor, chosenSpawn12.position, chosenSpawn12.rotation);
		
		Instantiate(meteor, chosenSpawn13.position, chosenSpawn13.rotation);
		Instantiate(meteor, chosenSpawn14.position, chosenSpawn14.rotation);
		Instantiate(meteor, chosenSpawn15.position, chosenSpawn15.rotation);
		Instantiate(meteor, chosenSpawn16.position, chosenSpawn16.rotation);
		Instantiate(meteor, chosenSpawn17.position, chosenSpawn17.rotation);
		Instantiate(meteor, chosenSpawn18.position, chosenSpawn18.rotation);
		
		Instantiate(meteor, chosenSpawn19.position, chosenSpawn19.rotation);
		Instantiate(meteor, chosenSpawn20.position, chosenSpawn20.rotation);

		//pauses and continues
		yield return new WaitForSeconds(1.0f);
		//has a 20 meteor thing from above, each is a different variation
		Instantiate(meteor, chosenSpawn1.position, chosenSpawn1.rotation);
		Instantiate(meteor, chosenSpawn2.position, chosenSpawn2.rotation);
		Instantiate(meteor, chosenSpawn3.position, chosenSpawn3.rotation);
		Instantiate(meteor, chosenSpawn4.position, chosenSpawn4.rotation);
		Instantiate(meteor, chosenSpawn5.position, chosenSpawn5.rotation);
		Instantiate(meteor, chosenSpawn6.position, chosenSpawn6.rotation);
		
		Instantiate(meteor, chosenSpawn7.position, chosenSpawn7.rotation);
		Instantiate(meteor, chosenSpawn8.position, chosenSpawn8.rotation);
		Instantiate(meteor, chosenSpawn9.position, chosenSpawn9.rotation);
		Instantiate(meteor, chosenSpawn10.position, chosenSpawn10.rotation);
		Instantiate(meteor, chosenSpawn11.position, chosenSpawn11.rotation);
		Instantiate(meteor, chosenSpawn12.position, chosenSpawn12.rotation);
		
		Instantiate(meteor, chosenSpawn13.position, chosenSpawn13.rotation);
		Instantiate(meteor, chosenSpawn14.position, chosenSpawn14.rotation);
		Instantiate(meteor, chosenSpawn15.position, chosenSpawn15.rotation);
		Instantiate(meteor, chosenSpawn16.position, chosenSpawn16.rotation);
		Instantiate(meteor, chosenSpawn17.position, chosenSpawn17.rotation);
		Instantiate(meteor, chosenSpawn18.position, chosenSpawn18.rotation);
		
		Instantiate(meteor, chosenSpawn19.position, chosenSpawn19.rotation);
		Instantiate(meteor, chosenSpawn20.position, chosenSpawn20.rotation);
		
		//Does this again to get the same process as above	
		yield return new WaitForSeconds(1.0f);
		
		Instantiate(meteor, chosenSpawn1.position, chosenSpawn1.rotation);
		Instantiate(meteor, chosenSpawn2.position, chosenSpawn2.rotation);
		Instantiate(meteor, chosenSpawn3.position, chosenSpawn3.rotation);
		Instantiate(meteor, chosenSpawn4.position, chosenSpawn4.rotation);
		Instantiate(meteor, chosenSpawn5.position, chosenSpawn5.rotation);
		Instantiate(meteor, chosenSpawn6.position, chosenSpawn6.rotation);
		
		Instantiate(meteor, chosenSpawn7.position, chosenSpawn7.rotation);
		Instantiate(meteor, chosenSpawn8.position, chosenSpawn8.rotation);
		Instantiate(meteor, chosenSpawn9.position, chosenSpawn9.rotation);
		Instantiate(meteor, chosenSpawn10.position, chosenSpawn10.rotation);
		Instantiate(meteor, chosenSpawn11.position, chosenSpawn11.rotation);
		Instantiate(meteor, chosenSpawn12.position, chosenSpawn12.rotation);
		
		Instantiate(meteor, chosenSpawn13.position, chosenSpawn13.rotation);
		Instantiate(meteor, chosenSpawn14.position, chosenSpawn14.rotation);
		Instantiate(meteor, chosenSpawn15.position, chosenSpawn15.rotation);
		Instantiate(meteor, chosenSpawn16.position, chosenSpawn16.rotation);
		Instantiate(meteor, chosenSpawn17.position, chosenSpawn17.rotation);
		Instantiate(meteor, chosenSpawn18.position, chosenSpawn18.rotation);
		
		Instantiate(meteor, chosenSpawn19.position, chosenSpawn19.rotation);
		Instantiate(meteor, chosenSpawn20.position, chosenSpawn20.rotation);
	}
}
