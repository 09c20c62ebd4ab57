/*
 * Tints the object's material red once the mouse hovers over its collider.
 */
using UnityEngine;

public class mouseOver : MonoBehaviour {
	
	
	void OnMouseOver()
	{
		renderer.material.color = Color.red;
	}
}
