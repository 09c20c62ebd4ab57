/*
 * Runs the power-core objective. Start sets nodesPresent to 4 and spawns one powerCore prefab at
 * each of four node transforms; each core's Killed then lowers nodesPresent. Update turns the
 * count into a progress-bar width and, at zero, destroys this spawner and sets ArenaMaster's
 * waveDone. OnGUI shows how many of the four are destroyed unless the UI is in skill pause.
 */
using UnityEngine;

public class powerCores : MonoBehaviour {

	public Transform powerCore;

	public static powerCores Instance;

	public Transform node1;
	public Transform node2;
	public Transform node3;
	public Transform node4;

	public int nodesPresent;
	public float waitToSpawn;


    public float powerCoresProgressBarWidth;


    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
	    // This must match the four Instantiate calls in spawnCores, since the wave ends only when
	    // cores bring it to zero.
	    nodesPresent = 4;

        waitToSpawn = Random.Range(1f, 3f);
		
		
	    spawnCores();
	}

	// Update is called once per frame
	void Update () {
        // 75 pixels per destroyed core: one down gives 75, all four give 300 of the 350-pixel
        // panel.
        powerCoresProgressBarWidth = 75 * (4 - nodesPresent);

        if (nodesPresent == 0)
        {
            // Destroy is deferred to the end of the frame, so the next line still runs in this
            // call.
            Destroy(gameObject);
            ArenaMaster.Instance.waveDone = true;
        }
	}

	void spawnCores() {
		Instantiate (powerCore, node1.position, node1.rotation);
		Instantiate (powerCore, node2.position, node2.rotation);
		Instantiate (powerCore, node3.position, node3.rotation);
		Instantiate (powerCore, node4.position, node4.rotation);


	}


    void OnGUI()
    {

        if (!UI.Instance.skillPause)
        {
            /////objective
            GUI.Box(new Rect(0, 0, 350, 40), "OBJECTIVE:", UI.Instance.toolbarStyle);

            //text display box
            Rect healthBar = new Rect(new Rect(0, 40, 350, 50));
            Rect progressBarHP = new Rect(0, 90, powerCoresProgressBarWidth, 20);
            GUI.Box(healthBar, "Power Cores destroyed \n" + (4 - nodesPresent) + " / 4", UI.Instance.toolbarStyle);
            GUI.Box(progressBarHP, string.Empty, UI.Instance.progressbarStyle);
            if (powerCoresProgressBarWidth > 0)
            {
                GUI.Box(progressBarHP, string.Empty, UI.Instance.progressbarStyle);
            }
        }
        
    }
}
