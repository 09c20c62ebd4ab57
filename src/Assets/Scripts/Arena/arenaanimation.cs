using UnityEngine;
using System.Collections;

public class arenaanimation : MonoBehaviour {
	
	public static arenaanimation Instance;
	public Light arenaLight;
	public Animation meltdown;
	public bool meltdownActive;
	
	// Use this for initialization
	void Awake () {
		Instance = this;
	}
	
	// Start is called just before any of the Update methods is called the first time.
	void Start () {
		meltdownActive = false;
	}
	
	// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () {
		if(!UI.Instance.meltdownChosen)
		{
			// If meltdown is unchosen in the UI while active, the flag is cleared first so the
			// reverse coroutine starts only once.
			if(meltdownActive)
			{
				meltdownActive = false;
				StartCoroutine("mechanicalMeltdownReverse");
			}
		}
	}
	
	IEnumerator mechanicalMeltdown()
	{
		meltdownActive = true;
		arenaLight.color = Color.red;
		
			
		animation["meltdownAnimation"].speed = 1;
		animation["meltdownAnimation"].time = 0;
		animation.Play("meltdownAnimation");


		yield return new WaitForSeconds(meltdownSpell.Instance.meltdownDuration);	
		
		// Starting at the clip's end with speed -1 plays the same clip backwards to its first
		// frame.
		animation["meltdownAnimation"].time = animation["meltdownAnimation"].length;
		animation["meltdownAnimation"].speed = -1;
		animation.Play("meltdownAnimation");
			
		yield return new WaitForSeconds(1.6f);
		arenaLight.color = Color.white;
		meltdownActive = false;
	}
	
	IEnumerator mechanicalMeltdownReverse()
	{

		animation["meltdownAnimation"].time = animation["meltdownAnimation"].length;
		animation["meltdownAnimation"].speed = -1;
		animation.Play("meltdownAnimation");
			
		yield return new WaitForSeconds(1.7f);
		arenaLight.color = Color.white;
		meltdownActive = false;
	}
}
