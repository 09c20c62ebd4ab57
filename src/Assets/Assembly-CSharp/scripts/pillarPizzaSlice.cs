/*
 * Tracks whether the mouse is over the pillar wedge. While it is, UI's pillar button size grows
 * with the mouse's distance from the screen middle. Otherwise it shrinks by 0.8 each frame.
 */
using UnityEngine;

public class pillarPizzaSlice : MonoBehaviour 
{
	public static pillarPizzaSlice Instance;
	
	public bool mouseAbovePizzaSlice;
	
	void Awake()
	{
		Instance = this;
	}
	void Start () 
	{
		mouseAbovePizzaSlice = false;
	}

	
	private void OnMouseOver()
	{
		mouseAbovePizzaSlice = true;
	}
	
	private void OnMouseExit()
	{
		mouseAbovePizzaSlice = false;
	}
	
	void Update () 
	{
		if (mouseAbovePizzaSlice)
		{
			// Example: a distance of 200 gives 100 + 40 = 140. Shrinking halts once a side drops
			// below 100, at no less than 99.2.
			UI.Instance.pillarButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.pillarButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.pillarButtonWidth >= 100)
			{
				UI.Instance.pillarButtonWidth -= 0.8f;
			}
			if (UI.Instance.pillarButtonHeight >= 100)
			{
				UI.Instance.pillarButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
