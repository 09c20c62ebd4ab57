using UnityEngine;

public class DungeonMaster : MonoBehaviour {

    public int modulesSpawned,
        maxModules;

    public Transform module;
    public Transform spawnNext;

    public static DungeonMaster Instance;


    /// <summary>
    /// Runs before any Module's Awake, which increments modulesSpawned through Instance.
    /// </summary>
    void Awake()
    {
        modulesSpawned = 0;
		maxModules = 10;
        Instance = this;
    }

	// Use this for initialization
	void Start () {
		// Only the first module is spawned here.
		Instantiate(module, spawnNext.position, spawnNext.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
