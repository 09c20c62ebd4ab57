/*
 * Spawns the roaming sphere and its destination marker together at a random point around this
 * plane. Every four seconds it replaces the marker with a new one at another random point, and
 * roamingBall follows whichever clone exists. Destroy tears down the marker, the sphere and the
 * plane and marks the wave done.
 */
using UnityEngine;

public class roamingBallPlane : MonoBehaviour {
	public static roamingBallPlane Instance;

	public Transform destination;
	public Transform roamingBall;
	Vector3 position;

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
		InvokeRepeating("randomDestination", 0, 4);

		// Random.Range(-100, 100) with ints yields -100 to 99, so each axis lands within about 100
		// units of the plane, five units above it.
		position = new Vector3 (transform.position.x - Random.Range (-100, 100), transform.position.y + 5, transform.position.z - Random.Range(-100, 100));

        Instantiate(roamingBall, position, transform.rotation);
		Instantiate(destination, position, transform.rotation);
	}

	void randomDestination () {
		GameObject destinationClone; //clone
		// Only an existing marker is replaced; if none is found, nothing is spawned.
		if (GameObject.Find("roamingBallDestination(Clone)") != null)
		{
			destinationClone = GameObject.Find("roamingBallDestination(Clone)");
			Destroy(destinationClone);
			
            position = new Vector3(transform.position.x - Random.Range(-100, 100), transform.position.y + 5, transform.position.z - Random.Range(-100, 100));
			
			Instantiate(destination, position, transform.rotation);
		}
	}

    public void Destroy()
    {
        GameObject destinationClone = GameObject.Find("roamingBallDestination(Clone)");
        GameObject roamingBallClone = GameObject.Find("roamingball(Clone)");
        Destroy(destinationClone);
        Destroy(roamingBallClone);
        ArenaMaster.Instance.waveDone = true;
        Destroy(gameObject);
    }
}
