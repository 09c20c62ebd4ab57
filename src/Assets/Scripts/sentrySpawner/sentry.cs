/*
 * Marks a sentry's range. Colliders that enter or leave get a checkSentryRange true or false
 * message sent up their hierarchy. A check every second destroys the sentry once ArenaMaster's
 * wave number differs from the one recorded at Start.
 */
using UnityEngine;

public class sentry : MonoBehaviour {

    int waveSpawned;

	// Use this for initialization
	void Start () {
        InvokeRepeating("checkIfActive", 1, 1);
        waveSpawned = ArenaMaster.Instance.wave;

	}

    
    void OnTriggerEnter(Collider collider)
    {
        collider.SendMessageUpwards("checkSentryRange", true, SendMessageOptions.DontRequireReceiver);

    }

    void OnTriggerExit(Collider collider)
    {
        collider.SendMessageUpwards("checkSentryRange", false, SendMessageOptions.DontRequireReceiver);
    }

    void checkIfActive()
    {
        if (waveSpawned != ArenaMaster.Instance.wave)
        {
            Destroy(gameObject);
        }
    }
}
