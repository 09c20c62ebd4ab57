/*
 * Destroys its object once ArenaMaster's wave changes from the value recorded at Start, checking
 * every second.
 */
using UnityEngine;

public class revolvingWallsDestroy : MonoBehaviour {
    int waveSpawned;

	// Use this for initialization
	void Start () {
        InvokeRepeating("checkIfActive", 1, 1);
        waveSpawned = ArenaMaster.Instance.wave;
	}

    void checkIfActive()
    {
        if (waveSpawned != ArenaMaster.Instance.wave)
        {
            Destroy(gameObject);
        }
    }
}
