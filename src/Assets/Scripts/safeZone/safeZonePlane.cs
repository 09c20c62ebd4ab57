/*
 * Runs the safe-zone objective. Start picks one of four nodes at random, spawns the safe zone and
 * its destination marker there and keeps both clones, found by name. Each frame the marker eases
 * toward the chosen node and safeZone eases after it, while capture time grows only when the
 * player is inside. At fifteen seconds all three are destroyed and the wave is marked done. Every
 * six seconds randomDestination rebuilds a missing marker or picks a node, possibly the same one.
 */
using UnityEngine;
using System.Collections.Generic;

public class safeZonePlane : MonoBehaviour {

    public static safeZonePlane Instance;

    public float time;
    public float timeToCapture;

	public Transform safeZone;
	public Transform destination;


	public Transform node1;
	public Transform node2;
	public Transform node3;
	public Transform node4;
	public Transform chosenNode;

    GameObject destinationClone;
    GameObject instantiatedSafeZone;

    List<Transform> nodes = new List<Transform>();

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
        time = 0;
        timeToCapture = 15;

        nodes.Add(node1);
        nodes.Add(node2);
        nodes.Add(node3);
        nodes.Add(node4);



        // Int Random.Range excludes the maximum, so indexes 0 to 3 are all possible.
        chosenNode = nodes[Random.Range(0, nodes.Count)];




		InvokeRepeating("randomDestination", 1, 6);


		Instantiate(safeZone, chosenNode.position, transform.rotation);
		Instantiate(destination, chosenNode.position, transform.rotation);

        // The clones are found by name right after creation, relying on Unity appending (Clone) to
        // the prefab name.
        destinationClone = GameObject.Find("safeZoneDestination(Clone)"); //clone
        instantiatedSafeZone = GameObject.Find("safeZone(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
        destinationClone.transform.position = Vector3.Lerp(destinationClone.transform.position, chosenNode.position, Time.deltaTime);


        // The time < timeToCapture guard stops the count at the limit; the next check then ends
        // the objective.
        if (Player.Instance.inSafeZone && time < timeToCapture)
        {
            time += Time.deltaTime;
        }
        if (time >= timeToCapture)
        {
            Destroy(instantiatedSafeZone);
            Destroy(destinationClone);

            Destroy(gameObject);
            ArenaMaster.Instance.waveDone = true;
        }
	}


	void randomDestination () {

        if (GameObject.Find("safeZoneDestination(Clone)") == null)
        {
            Instantiate(destination, chosenNode.position, transform.rotation);
            destinationClone = GameObject.Find("safeZoneDestination(Clone)"); //clone
        }
        else
        {
            // Only the target node changes here; Update moves the marker toward it over the
            // following frames.
            chosenNode = nodes[Random.Range(0, nodes.Count)];

        }

    }
}
