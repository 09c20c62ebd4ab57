/*
 * Spins the object only while the game-over screen is up and skills are not paused; only the Y
 * speed is scaled by fixedDeltaTime.
 */
using UnityEngine;

public class rotateYonDeath : MonoBehaviour {


    public float spinSpeedX;
    public float spinSpeedY = 1;
    public float spinSpeedZ;

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!UI.Instance.skillPause && UI.Instance.gameOverScreen) {
            transform.Rotate(spinSpeedX, spinSpeedY * Time.fixedDeltaTime, spinSpeedZ);
        }
        
    }
}
