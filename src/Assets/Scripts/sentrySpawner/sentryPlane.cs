/*
 * Places four sentry prefabs at random points within about 80 units of this plane. It then
 * destroys itself once a check, run every second, finds the arena wave has changed.
 */
using UnityEngine;

public class sentryPlane : MonoBehaviour {


	public Transform sentry;

    int waveSpawned;

	Vector3 position;

	// Use this for initialization
	void Start () {
        InvokeRepeating("checkIfActive", 1, 1);
        waveSpawned = ArenaMaster.Instance.wave;


        randomDestination();

	}

	void randomDestination () {

        for (int i = 0; i < 4; i++)
        {
            // Int range -80 to 79 on x and z; y matches the plane.
            position = new Vector3(transform.position.x - Random.Range(-80, 80), transform.position.y, transform.position.z - Random.Range(-80, 80));

            Instantiate(sentry, position, Quaternion.Euler(0, 0, 0));
        }

	}

    void checkIfActive()
    {
        if (waveSpawned != ArenaMaster.Instance.wave)
        {
            Destroy(gameObject);
        }
    }
}
