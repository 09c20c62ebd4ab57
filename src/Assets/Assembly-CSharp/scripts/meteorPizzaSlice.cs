/*
 * Tracks whether the mouse is over the meteor wedge. While it is, UI's meteor button size grows
 * with the mouse's distance from the screen middle. Otherwise it shrinks by 0.8 per frame.
 */
using UnityEngine;

public class meteorPizzaSlice : MonoBehaviour 
{
	public static meteorPizzaSlice Instance;
	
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
			// Example: a distance of 300 gives 100 + 60 = 160. Shrinking continues only while a
			// side is at least 100, so it rests between 99.2 and 100.
			UI.Instance.meteorButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.meteorButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.meteorButtonWidth >= 100)
			{
				UI.Instance.meteorButtonWidth -= 0.8f;
			}
			if (UI.Instance.meteorButtonHeight >= 100)
			{
				UI.Instance.meteorButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
