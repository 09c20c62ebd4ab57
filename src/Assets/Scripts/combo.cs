/*
 * Tracks two hit streaks. bumpCombo restarts a five-second window and counts hits; when the window
 * runs out, checkCombo pays 100 credits per hit, so four hits pay 400. bumpMightyBlow counts hits
 * in 0.1-second slices, and more than five in one slice keeps mightyBlow on for two seconds, with
 * the count saved.
 */
using UnityEngine;

public class combo : MonoBehaviour {
	public float time;
	public float mightyBlowTime;
	public float mightyBlowDisplayTime;
	public int count;
	public int mightyBlowCount;
	public int oldMightyBlowCount;
	private float reward;
	public static combo Instance;
	private bool comboChecked;
	private bool mightyBlow;	//Mighty Blow Active or Not

	void Awake () {
		Instance = this;
	}

	void Start () 
	{
		mightyBlowDisplayTime = 0;
		comboChecked = false;
		reward = 0;
		time = 0;
		mightyBlowTime = 0.1f;
	}
	
	void Update () 
	{
		if (time > 0) {
			time -= Time.deltaTime;
		}

		if (mightyBlowDisplayTime > 0) {
			mightyBlowDisplayTime -= Time.deltaTime;
			mightyBlow = true;
		}
		else
			mightyBlow = false;

		// comboChecked makes the payout happen once per streak; bumpCombo clears it.
		if (time <= 0 && !comboChecked) {
			checkCombo();
		}

		if (mightyBlowTime > 0) {
			mightyBlowTime -= Time.deltaTime;
		}

		if (mightyBlowTime <= 0) {
			checkMightyBlow();
		}
	}

	public void bumpMightyBlow() {
		mightyBlowCount++;
	}

	public void bumpCombo() {
		time = 5.0f;
		count++;
		comboChecked = false;
	}

	private void checkCombo() {
		comboChecked = true;
		reward = 100 * count;
		PlayerPref.Instance.credits += reward;
		count = 0;
	}

	private void checkMightyBlow() {
		mightyBlowTime = 0.1f;

		if (mightyBlowCount > 5) {
			oldMightyBlowCount = mightyBlowCount;
			mightyBlowDisplayTime = 2.0f;
		}

		mightyBlowCount = 0;
	}
}
