/*
 * Every frame it checks whether the object named lineTo is within 30 units of beamFrom. If so, it
 * draws a beam between them and sets the player motor's three speeds to 50. If not, it collapses
 * the beam to one point and sets the speeds back to 25.
 */
using UnityEngine;

public class speedPillar : MonoBehaviour {

	public LineRenderer beam;
	public Transform beamFrom;
	public Transform beamTo;
	public int distance = 30;
	
	void Start () {
		beamTo = GameObject.Find("lineTo").transform;
	}
	
	void Update () {
		if (Vector3.Distance(beamFrom.position,beamTo.position) < distance) {
			beam.SetPosition(0, beamFrom.position);
			beam.SetPosition(1, beamTo.position);
			TP_Motor.Instance.ForwardSpeed = 50;
			TP_Motor.Instance.BackwardSpeed = 50;
			TP_Motor.Instance.StrafingSpeed = 50;
		} else {
			beam.SetPosition(0, beamFrom.position);
			// Putting both ends at beamFrom gives the line zero length, which hides the beam.
			beam.SetPosition(1, beamFrom.position);
			TP_Motor.Instance.ForwardSpeed = 25;
			TP_Motor.Instance.BackwardSpeed = 25;
			TP_Motor.Instance.StrafingSpeed = 25;
		}
	}
}
