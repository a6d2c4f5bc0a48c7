/*
 * Moves an object up and down between y -MaxPos and MaxPos by a fixed step each frame, clamping
 * and reversing at each end.
 */
using System;
using UnityEngine;
[Serializable]
public class UpDownGround : MonoBehaviour {
	public float MaxPos;
	public Vector3 Velocity;
	public UpDownGround() {
		MaxPos = (10);
		Velocity = new Vector3(0, 0.02f, 0);
	}
	public void Start() {	}
	public void Update() {
		this.transform.position = this.transform.position + Velocity;
		if (!(this.transform.position.y <= MaxPos)) {
			Vector3 top = this.transform.position;
			top.y = MaxPos;
			this.transform.position = top;
			// At 0.02 per frame, one full sweep from -10 to 10 takes 1000 frames.
			Velocity *= (-1);
		}
		if (!(this.transform.position.y >= (-MaxPos))) {
			Vector3 bottom = this.transform.position;
			bottom.y = (-MaxPos);
			this.transform.position = bottom;
			Velocity *= (-1);
		}
	}
}
