/*
 * Moves its transform across the ground from MoveVector and runs jumps under its own gravity.
 * Start takes groundY as the floor from the starting height and sets all three speeds from
 * PlayerPref.Instance.moveSpeed. TP_Controller sets MoveVector and calls Jump before UpdateMotor.
 */
using UnityEngine;

public class TP_Motor : MonoBehaviour {

	public static TP_Motor Instance;

	public float ForwardSpeed = 10f;
	public float BackwardSpeed = 10f;
	public float StrafingSpeed = 10f;
	public float JumpSpeed = 10f;
	public float Gravity = 21f;
	public bool idle = true;

	public Vector3 MoveVector;
	public float VerticalVelocity;
	private float groundY;

	void Awake () {
		Instance = this;
	}

	void Start () {
		ForwardSpeed = PlayerPref.Instance.moveSpeed;
		BackwardSpeed = PlayerPref.Instance.moveSpeed;
		StrafingSpeed = PlayerPref.Instance.moveSpeed;
		groundY = transform.position.y;
	}

	public void UpdateMotor () {
		float speed = StrafingSpeed;
		if (MoveVector.z > 0)
			speed = ForwardSpeed;
		else if (MoveVector.z < 0)
			speed = BackwardSpeed;

		idle = MoveVector.magnitude == 0;
		// Normalizing keeps diagonal speed equal to straight speed, and the rotation makes the
		// input relative to facing.
		transform.position += transform.rotation * MoveVector.normalized * speed * Time.deltaTime;

		// For example, Jump sets 10 and gravity 21 removes 21 * dt each frame, so the rise peaks
		// near 0.48 s and about 2.4 units up, then snaps back to groundY.
		if (VerticalVelocity != 0 || transform.position.y > groundY) {
			VerticalVelocity -= Gravity * Time.deltaTime;
			Vector3 position = transform.position;
			position.y += VerticalVelocity * Time.deltaTime;
			if (position.y <= groundY) {
				position.y = groundY;
				VerticalVelocity = 0;
			}
			transform.position = position;
		}
	}

	public void Jump () {
		if (transform.position.y <= groundY)
			VerticalVelocity = JumpSpeed;
	}
}
