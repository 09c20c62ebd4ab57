/*
 * Every 10 s, starting at once, spawns the meteor prefab at a random point in a square around this
 * object, at this object's height.
 */
using UnityEngine;

public class meteorMenuSpawner : MonoBehaviour {

    public Transform meteor;
    public float range = 30f;

	void Start () {

	    InvokeRepeating("Spawn",0f, 10f);

	}
	
	void Update () {
	
	}

    void Spawn() {
        // For example, at x 0 with a range of 30, x falls anywhere from -30 to 30, and z likewise.
        Vector3 spawnPoint = new Vector3(transform.position.x + Random.Range(-range, range), transform.position.y, transform.position.z + Random.Range(-range, range));

        Instantiate(meteor, spawnPoint, transform.rotation);
    }
}
