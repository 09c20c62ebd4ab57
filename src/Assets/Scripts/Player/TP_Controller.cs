/*
 * Each frame, feeds the keyboard axes, mouse turn and jump into TP_Motor.Instance, then runs
 * UpdateMotor so the new input takes effect in the same frame.
 */
using UnityEngine;

public class TP_Controller : MonoBehaviour {

	public float turnSpeed = 1f;

	void Update () {
		if (TP_Motor.Instance == null)
			return;

		TP_Motor.Instance.MoveVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		transform.Rotate(0, Input.GetAxis("Mouse X") * turnSpeed, 0);

		if (Input.GetButtonDown("Jump"))
			TP_Motor.Instance.Jump();

		TP_Motor.Instance.UpdateMotor();
	}
}
