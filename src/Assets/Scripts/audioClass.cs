/*
 * Switches one shared AudioSource between the menu, combat and meltdown clips; each call swaps the
 * clip and starts it playing.
 */
using UnityEngine;

public class audioClass : MonoBehaviour {

	public static audioClass Instance;

	public AudioSource music;
	public AudioClip menuMusic;
	public AudioClip combatMusic;
	public AudioClip meltdownMusic;

	void Awake () {
		Instance = this;
	}

	public void menu () {
		Play(menuMusic);
	}

	public void combat () {
		Play(combatMusic);
	}

	public void meltdown () {
		Play(meltdownMusic);
	}

	void Play (AudioClip clip) {
		music.clip = clip;
		music.Play();
	}
}
