/*
 * Runs a mana tank that the player fills by standing within 20 units while holding mana. Each
 * physics step moves mana from PlayerPref into manaTankMana and raises the risingMana effect to
 * match. Once the tank reaches fullMana, it sinks and destroys itself after 3 seconds. OnGUI draws
 * the objective text and a progress bar from the width computed in FixedUpdate. manaTankPlane
 * reads manaTankMana and fullMana through Instance to detect completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class manaTank : MonoBehaviour {
	
	public Transform risingMana; //water effect which "fills" the bar
	public static manaTank Instance;
	
	public float manaTankMana;
	public int fullMana;
	
	private Transform player;
	public bool playerGivingMana;
	private bool standingNearTank;
	private float distance;
	private float manaTankProgressBarWidth;
	
	
	
	
	void Awake () {
		Instance = this;	
	}
	
	// Use this for initialization
	void Start () {
		
		// Overrides any inspector value, so the tank always needs 200 mana.
		fullMana = 200; 
		playerGivingMana = false;
		standingNearTank = false;
		player = GameObject.FindWithTag("Player").transform;   
		
		
		
	}
	
	void FixedUpdate() {
		
		if (manaTankMana >= fullMana)
		{
			transform.Translate(Vector3.down * Time.deltaTime*10);
			// FixedUpdate calls this on every step once the tank is full, so the tank keeps
			// sinking at 10 units per second until the delayed destroy removes it.
			StartCoroutine("Destroy");
		}
		else
		{
			// The water height tracks the fill level: 0 mana puts it at y -15, 120 puts it at y
			// -5, and 200 puts it at about y 1.7.
			risingMana.position = new Vector3(risingMana.position.x,manaTankMana/12-15, risingMana.position.z );
			
		}
		
		// Equivalent to 1.5 times manaTankMana: 100 mana gives a width of 150. At 0 mana, the
		// float division gives infinity and the width comes out as 0.
		manaTankProgressBarWidth = 300f /  (fullMana / manaTankMana); 
		
		distance = Vector3.Distance(transform.position, player.position);
		
		if (distance <20)
		{
			standingNearTank = true;
			
			if (PlayerPref.Instance.curMana > 0) //if player has mana and standing NEAR the mana bank, give mana from player to mana bank and take away from player.
			{
				playerGivingMana = true;
				// The transfer speeds up the closer the player stands. Because distance is under
				// 20, the rate runs from just over 10 per second at the edge to 30 per second at
				// the centre; at 5 units it is 25 per second.
				PlayerPref.Instance.curMana -= Time.deltaTime * (30-distance);
				manaTankMana += Time.deltaTime * (30-distance);
			}
			else { 			
				playerGivingMana = false;
			}
			
		}
		else {
			playerGivingMana = false;
			standingNearTank = false;
			
		}
	}
	
	void OnGUI() {
		
		if(!UI.Instance.skillPause) {
			
			
			
			GUI.Box(new Rect(0,0,350,40), "OBJECTIVE:" , UI.Instance.toolbarStyle);
			
			if(playerGivingMana) {
				Rect manaTankCurrentProgressBarRect = new Rect(0,80,manaTankProgressBarWidth,20);
				
				if (PlayerPref.Instance.curMana != 0)
				{
					
					GUI.Box(new Rect(0,40,350,40), "Fueling mana tank." , UI.Instance.toolbarStyle);
				}
				// Skips drawing the bar while the width is still 0, which is the case before any
				// mana has arrived.
				if(manaTankProgressBarWidth>0)
					GUI.Box(manaTankCurrentProgressBarRect,"",UI.Instance.progressbarStyle); //progressbar
			}
			else{
				
				if(!UI.Instance.skillPause) {
					if (standingNearTank)
					{
						GUI.Box(new Rect(0,40,380,40), "Get mana to fuel the mana tank." , UI.Instance.toolbarStyle);
					}
					else 
					{
						GUI.Box(new Rect(0,40,350,40), "Stand near the mana tank." , UI.Instance.toolbarStyle);
					}
				}
				
				Rect manaTankCurrentProgressBarRect = new Rect(0,80,manaTankProgressBarWidth,20);
				GUI.Box(manaTankCurrentProgressBarRect,"",UI.Instance.progressbarStyle); //progressbar
				
			}
			
			
			
			
		}
		
		
		
	}
	
	
	IEnumerator Destroy() {
		yield return new WaitForSeconds(3);
		
		
		Destroy(gameObject);
		
	}
	
	
	
	
}
