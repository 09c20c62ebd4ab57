/*
 * Tracks whether the mouse is over the meltdown wedge. While it is, UI's meltdown button size
 * grows with the mouse's distance from the screen middle. Otherwise it shrinks by 0.8 each frame.
 */
using UnityEngine;

public class meltdownPizzaSlice : MonoBehaviour 
{
	public static meltdownPizzaSlice Instance;
	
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
			// Example: a distance of 50 gives 100 + 10 = 110. Shrinking runs only while a side is
			// 100 or more, so it settles just under 100.
			UI.Instance.meltdownButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.meltdownButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.meltdownButtonWidth >= 100)
			{
				UI.Instance.meltdownButtonWidth -= 0.8f;
			}
			if (UI.Instance.meltdownButtonHeight >= 100)
			{
				UI.Instance.meltdownButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
