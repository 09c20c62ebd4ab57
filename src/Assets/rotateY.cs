/*
 * Spins the object by fixed per-step amounts on each axis in FixedUpdate, and stops while
 * UI.Instance.skillPause is set.
 */
using UnityEngine;

public class rotateY : MonoBehaviour {


    public float spinSpeedX;
    public float spinSpeedY = 1;
    public float spinSpeedZ;

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!UI.Instance.skillPause) {
            transform.Rotate(spinSpeedX,spinSpeedY, spinSpeedZ);
        }

    }
}
