/*
 * Tracks whether the pointer is over this object's collider and, while it is, sizes the UI tornado
 * button from the pointer's distance to the screen middle; otherwise the button shrinks back
 * toward 100 each frame.
 */
using UnityEngine;

public class tornadoPizzaSlice : MonoBehaviour {
	
	public static tornadoPizzaSlice Instance;
	public bool mouseAbovePizzaSlice;
	
	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		mouseAbovePizzaSlice = false;
	}
	
	void OnMouseOver() {
		mouseAbovePizzaSlice = true;
	}
	
	void OnMouseExit() {
		mouseAbovePizzaSlice = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (mouseAbovePizzaSlice)
		{
			// With a distance of 250 this gives 100 + 0.2 × 250 = 150 for both sides.
			UI.Instance.tornadoButtonWidth = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
			UI.Instance.tornadoButtonHeight = 100 + 0.2f * UI.Instance.screenMiddleDistanceToMouse;
		}
		else
		{
			if (UI.Instance.tornadoButtonWidth >= 100)
			{
				// Fixed step per frame, not per second; from 150 it takes 63 frames and stops near
				// 99.6, just under 100.
				UI.Instance.tornadoButtonWidth -= 0.8f;
			}
			
			if (UI.Instance.tornadoButtonHeight >= 100)
			{
				UI.Instance.tornadoButtonHeight -= 0.8f;
			}
		}
	}
	
	void OnMouseDown() {
		
	}
}
