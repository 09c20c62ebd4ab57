/*
 * Moves the capture area toward the safe-zone destination clone at a tenth of the usual lerp
 * speed. It tells colliders that enter or leave through checkSafeZone messages. It also draws the
 * objective and a capture bar fed by safeZonePlane's time and timeToCapture.
 */
using UnityEngine;

public class safeZone : MonoBehaviour {

    float safeZoneProgressBarWidth;
    Rect safeZoneProgressBar;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // This is float math: at time 5 of 15 it is 350 / 3, about 117 pixels. At time 0 the ratio
        // is infinite and the width comes out 0.
        safeZoneProgressBarWidth = (350 / (safeZonePlane.Instance.timeToCapture / safeZonePlane.Instance.time));

        if (GameObject.Find("safeZoneDestination(Clone)") != null)
        {
            GameObject chosenDestination = GameObject.Find("safeZoneDestination(Clone)");
            transform.position = Vector3.Lerp(transform.position, chosenDestination.transform.position, Time.deltaTime / 10);
        }
	}

    void OnTriggerEnter(Collider collider)
    {
        // SendMessageUpwards also reaches the collider's parents, and DontRequireReceiver avoids
        // an error when nothing handles checkSafeZone.
        collider.SendMessageUpwards("checkSafeZone", true, SendMessageOptions.DontRequireReceiver);

    }

    void OnTriggerExit(Collider collider)
    {
        collider.SendMessageUpwards("checkSafeZone", false, SendMessageOptions.DontRequireReceiver);
    }

    void OnGUI()
    {

        if (!UI.Instance.skillPause)
        {
            /////objective
            GUI.Box(new Rect(0, 0, 350, 40), "OBJECTIVE:", UI.Instance.toolbarStyle);
            // The player's inSafeZone flag, not this trigger, decides whether the capture readout
            // or the instruction is shown.
            if (Player.Instance.inSafeZone)
            {
                //text display box
                Rect healthBar = new Rect(new Rect(0, 40, 350, 50));
                Rect progressBarHP = new Rect(0, 90, safeZoneProgressBarWidth, 20);
                GUI.Box(healthBar, "In Safe Zone" + '\n' + Mathf.RoundToInt(safeZonePlane.Instance.time) + ' ' + '/' + ' ' + safeZonePlane.Instance.timeToCapture + ' ' + "seconds", UI.Instance.toolbarStyle);
                GUI.Box(progressBarHP, string.Empty, UI.Instance.progressbarStyle);

            }
            else if (!UI.Instance.skillPause)
            {
                //text display box
                Rect healthBar = new Rect(new Rect(0, 40, 350, 50));

                GUI.Box(healthBar, "Stay in the Safe Zone.", UI.Instance.toolbarStyle);
            }
        }
    }
}
