/*
 * Tracks whether the mouse is over the plasma wedge. While it is, UI's plasma button size follows
 * the mouse's distance from the screen middle. Otherwise it shrinks by 0.8 per frame.
 */
using UnityEngine;

public class plasmaPizzaSlice : MonoBehaviour 
{
	public static plasmaPizzaSlice Instance;
	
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
			// Example: a distance of 150 gives 100 + 30 = 130. Shrinking stops once a side is
			// under 100, ending between 99.2 and 100.
			UI.Instance.plasmaButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.plasmaButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.plasmaButtonWidth >= 100)
			{
				UI.Instance.plasmaButtonWidth -= 0.8f;
			}
			if (UI.Instance.plasmaButtonHeight >= 100)
			{
				UI.Instance.plasmaButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
