/*
 * Heals the player by half of maxHealth when this pickup comes within collectDistance of the
 * player, then destroys the pickup.
 */
using UnityEngine;

public class powerupHp : MonoBehaviour
{
	public Transform collect;
	public Transform player;
	public int hpValue;
	public int collectDistance = 5;

	void Awake()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update()
	{
		hpValue = Mathf.RoundToInt(PlayerPref.Instance.maxHealth / 2);
		if (Vector3.Distance (collect.position, player.position) < collectDistance)
		{
			PlayerPref.Instance.curHealth += hpValue;
			Destroy (this.gameObject);
		}
	}
}
