/*
 * Plays the CastUp and Firebolt clips by name on this object's Animation; Instance is the last one
 * awakened.
 */
using UnityEngine;

public class TP_Animator : MonoBehaviour {

	public static TP_Animator Instance;

	void Awake () {
		Instance = this;
	}

	public void CastUp () {
		animation.Play("CastUp");
	}

	public void Firebolt () {
		animation.Play("Firebolt");
	}
}
