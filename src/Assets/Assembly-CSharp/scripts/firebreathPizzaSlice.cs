/*
 * Tracks whether the mouse is over the firebreath wedge. While it is, UI's firebreath button size
 * grows with the mouse's distance from the screen middle. Otherwise the button shrinks by 0.8 each
 * frame.
 */
using UnityEngine;

public class firebreathPizzaSlice : MonoBehaviour 
{
	public static firebreathPizzaSlice Instance;
	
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
			// Example: a distance of 250 gives 100 + 50 = 150. Shrinking stops once a side falls
			// below 100, leaving it between 99.2 and 100.
			UI.Instance.firebreathButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.firebreathButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.firebreathButtonWidth >= 100)
			{
				UI.Instance.firebreathButtonWidth -= 0.8f;
			}
			if (UI.Instance.firebreathButtonHeight >= 100)
			{
				UI.Instance.firebreathButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
