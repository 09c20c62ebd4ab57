/*
 * Tracks whether the mouse is over the ignite wedge. While it is, UI's ignite button size follows
 * the mouse's distance from the screen middle. Otherwise the size shrinks by 0.8 per frame.
 */
using UnityEngine;

public class ignitePizzaSlice : MonoBehaviour 
{
	public static ignitePizzaSlice Instance;
	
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
			// Example: a distance of 100 gives 100 + 20 = 120. Shrinking ends once a side is below
			// 100, at a value of at least 99.2.
			UI.Instance.igniteButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.igniteButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.igniteButtonWidth >= 100)
			{
				UI.Instance.igniteButtonWidth -= 0.8f;
			}
			if (UI.Instance.igniteButtonHeight >= 100)
			{
				UI.Instance.igniteButtonHeight -= 0.8f;
			}
		}
	}
	
	private void OnMouseDown()
	{

	}
}
