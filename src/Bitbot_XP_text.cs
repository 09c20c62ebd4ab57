/*
 * Shows a "+N XP" label for the bitbot XP value at the UI's XP text spot and destroys it after one
 * second.
 */
using UnityEngine;

public class Bitbot_XP_text : MonoBehaviour {
	
	public static Bitbot_XP_text Instance;
	public GUIStyle XPStyle;
	
	private float scroll;
	private float left;
	
	void Awake () {
		Instance = this;

		scroll = UI.Instance.XPtextTop;
		left = UI.Instance.XPtextLeft;

		Destroy(gameObject,1f);
	}
	
	void Update () {
		// The label rises at 200 pixels per second until destroyed.
		scroll -= Time.deltaTime * 200;
	}
	
	void OnGUI () {
		GUI.Box(new Rect(left, scroll, 300, 100), "+" + Mathf.RoundToInt(ArenaMaster.Instance.BitbotXPvalue) + " XP" , XPStyle);
	}
}
