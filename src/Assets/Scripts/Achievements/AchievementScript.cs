/*
 * Shows a timed achievement banner stacked under any others still alive. The static shown list is
 * shared by all instances, and a banner's place in it sets its row. Sizes, style and the plus
 * texture come from AchievemntManager.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementScript : MonoBehaviour {

	public string achievementTextField;
	public Texture achievementTextureField;
	public Texture announcement;
	public Texture backgroundTexture;
	public int numberOfPlusses;

	public float lifetime = 3f;

	static List<AchievementScript> shown = new List<AchievementScript>();

	void Start () {
		shown.Add(this);
		Destroy(gameObject, lifetime);
	}

	void OnGUI () {
		// Destroyed banners equal null under Unity's comparison, so pruning them lets later ones
		// move up. With edgeMargin 10 and height 100, index 2 gets y = 10 + 2 * 110 = 230.
		shown.RemoveAll(a => a == null);
		float margin = AchievemntManager.Instance.edgeMargin;
		float height = AchievemntManager.Instance.height;
		Rect box = new Rect(Screen.width / 2 - 200, margin + shown.IndexOf(this) * (height + margin), 400, height);
		Rect picture = new Rect(box.x + margin, box.y + margin, height - margin * 2, height - margin * 2);

		GUI.DrawTexture(box, announcement);
		if (backgroundTexture != null)
			GUI.DrawTexture(picture, backgroundTexture);
		GUI.DrawTexture(picture, achievementTextureField);
		GUI.Box(new Rect(picture.x + picture.width + margin, box.y, box.width - picture.width - margin * 2, height), achievementTextField, AchievemntManager.Instance.announcementStyle);

		for (int i = 0; i < numberOfPlusses; i++)
			GUI.DrawTexture(new Rect(picture.x + i * 20, picture.y, 20, 20), AchievemntManager.Instance.plus);
	}
}
