/*
 * Grants mana and destroys the pickup when it is within collectDistance of the player, or of the
 * meteorImpact object while a meteor is present with meteorCollectLevel 1.
 */
using UnityEngine;

public class powerupMana : MonoBehaviour
{
	public Transform collect;
	public Transform player;
	public int manaValue = 50;
	public int collectDistance = 5;

	void Awake()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update()
	{
		if (Vector3.Distance (collect.position, player.position) < collectDistance)
		{
			// The meteor bonus doubles the grant, so 50 becomes 100; Player.Update caps curMana at
			// maxMana afterwards.
			if (PlayerPref.Instance.meteorManaPowerupBonus == 1 && UI.Instance.meteorChosen)
				PlayerPref.Instance.curMana += manaValue * 2;
			else
				PlayerPref.Instance.curMana += manaValue;
			Destroy (this.gameObject);
		}
		else if (MeteorSpawn.Instance.meteorPresent && PlayerPref.Instance.meteorCollectLevel == 1)
		{
			Transform meteorPos = GameObject.FindWithTag ("meteorImpact").transform;
			if (Vector3.Distance (this.transform.position, meteorPos.position) < collectDistance)
			{
				if (PlayerPref.Instance.meteorManaPowerupBonus == 1 && UI.Instance.meteorChosen)
					PlayerPref.Instance.curMana += manaValue * 2;
				else
					PlayerPref.Instance.curMana += manaValue;
				Destroy (this.gameObject);
			}
		}
	}
}
