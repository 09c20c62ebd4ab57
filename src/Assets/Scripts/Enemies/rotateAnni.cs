/*
 * Spins the object around its Y axis by spinSpeed degrees every frame.
 */
using UnityEngine;

public class rotateAnni : MonoBehaviour 
{
	public int spinSpeed = 10;
	
	void Update(){
		transform.Rotate(0, -spinSpeed, 0);
	}
}
