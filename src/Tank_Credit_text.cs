/*
 * Shows a "+N credits" label for the tank credit value at the UI's credit text spot and destroys
 * it after one second.
 */
using UnityEngine;

public class Tank_Credit_text : MonoBehaviour {
	
	public static Tank_Credit_text Instance;
	public GUIStyle creditStyle;
	
	private float scroll;
	private float left;
	
	void Awake () {
		Instance = this;

		scroll = UI.Instance.CreditTextTop;
		left = UI.Instance.CreditTextLeft;

		Destroy(gameObject,1f);
	}
	
	void Update () {
		// GUI y grows downward, so the label drifts down about 200 pixels.
		scroll += Time.deltaTime * 200;
	}
	
	void OnGUI () {
		GUI.Box(new Rect(left, scroll, 300, 100), "+" + Mathf.RoundToInt(ArenaMaster.Instance.tankCreditValue) + " credits" , creditStyle);
	}
}
