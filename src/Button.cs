/*
 * Provides a test panel. It draws a crosshair and four on-screen buttons, and keys 1–4 mirror
 * those buttons. Red particles, speed and (for keys) color use timestamp cooldowns. Speed and mega
 * jump temporarily change TP_Motor speeds through coroutines, and escape reloads scene 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Button : MonoBehaviour {

    public Transform redParticle;
    public GameObject source;
    public Texture UI;
    public Texture crosshair;
    /// <summary>
    /// Each next* field holds the Time.time before which that action is ignored.
    /// </summary>
    float nextSpawn = 0.0f;
    float nextSpeed = 0.0f;
    float nextColor = 0.0f;
    float spawnRate = 0.5f;
    float speedCooldown = 4.0f;
    float colorCooldown = 0.3f;
    int megaJumps = 0;

	// Use this for initialization
	void Start () {
        renderer.material.color = Color.blue;
	}

    void OnGUI() {
        GUI.DrawTexture(new Rect((Screen.width/2), (Screen.height/2), 200, 200), crosshair);
        // The button works only when the cooldown has passed; with a spawnRate of 0.5, a press at
        // t=3.0 blocks until after t=3.5.
        if (GUI.Button(new Rect((Screen.width/2)-210, Screen.height-135 , 90, 110), "Red Particles") && Time.time > nextSpawn) {
            nextSpawn = Time.time + spawnRate;
            RedParticle();
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 100, Screen.height - 135, 90, 110), "Speed") && Time.time > nextSpeed) {
            nextSpeed = Time.time + speedCooldown;
            StartCoroutine("Speed");
        }

        // Neither the button nor key 3 has a cooldown, and overlapping mega jumps are handled by
        // the megaJumps counter.
        if (GUI.Button(new Rect((Screen.width / 2) + 5, Screen.height - 135, 90, 110), "Mega Jump")) {
            StartCoroutine("MegaJump");
        }
        if (GUI.Button(new Rect((Screen.width / 2) + 115, Screen.height - 135, 90, 110), "Change Color")) {
            ChangeColor();
        }

        // These key checks run inside OnGUI, so they are polled whenever OnGUI is called.
        if (Input.GetKey("1") && Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;
            RedParticle();
        }

        if (Input.GetKey("2") && Time.time > nextSpeed)
        {
            nextSpeed = Time.time + speedCooldown;
            StartCoroutine("Speed");
        }

        if (Input.GetKey("3"))
        {
            StartCoroutine("MegaJump");
        }
        if (Input.GetKey("4") && Time.time > nextColor)
        {
            nextColor = Time.time + colorCooldown;
            ChangeColor();
        }
        if (Input.GetKey("escape"))
        {
            Application.LoadLevel(0);
        }
    }

    void RedParticle() {
        Instantiate(redParticle, source.transform.position, source.transform.rotation);
    }

    IEnumerator Speed() {
        // Raises forward speed to 30 for 2 seconds, then sets it to 10.
        TP_Motor.Instance.ForwardSpeed = 30.0f;
        yield return new WaitForSeconds(2);
        TP_Motor.Instance.ForwardSpeed = 10.0f;
    }

	IEnumerator MegaJump() {
		TP_Motor.Instance.JumpSpeed = 20.0f;
        // Counts active jumps, so only the last one to expire restores a speed of 10. With presses
        // at t=0 and t=3, speed stays 20 until t=8.
        megaJumps++;
        yield return new WaitForSeconds(5);
        if (--megaJumps == 0)
            TP_Motor.Instance.JumpSpeed = 10.0f;
    }

    void ChangeColor()
    {
        // The colors cycle blue to red to green and back to blue; any other color resets to blue.
        if (renderer.material.color == Color.blue)
        {
            renderer.material.color = Color.red;
        }
        else if (renderer.material.color == Color.red)
        {
            renderer.material.color = Color.green;
        }
        else
        {
            renderer.material.color = Color.blue;
        }
    }
}
