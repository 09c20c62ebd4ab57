/*
 * Scrolls this object's main texture while Player.Instance.hammerOff is false; the offset is
 * reapplied even when paused, so it holds its place.
 */
using UnityEngine;

public class hammerMatScroll : MonoBehaviour {

	public static hammerMatScroll Instance;

	public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
	public Vector2 uvOffset = Vector2.zero;

	void Awake () {
		Instance = this;
	}

	void LateUpdate () {
		if (!Player.Instance.hammerOff)
			uvOffset += uvAnimationRate * Time.deltaTime;
		renderer.material.SetTextureOffset("_MainTex", uvOffset);
	}
}
