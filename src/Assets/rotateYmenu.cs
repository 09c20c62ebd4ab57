/*
 * Spins the object every frame, scaling each axis speed by Time.deltaTime so the speeds are in
 * degrees per second.
 */
using UnityEngine;

public class rotateYmenu : MonoBehaviour {


    public float spinSpeedX;
    public float spinSpeedY = 1;
    public float spinSpeedZ;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Time.deltaTime * spinSpeedX, Time.deltaTime * spinSpeedY, Time.deltaTime * spinSpeedZ);
    }
}
