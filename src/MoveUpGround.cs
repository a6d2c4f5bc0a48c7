/*
 * Moves the object up and down between its starting height and 15 units above, reversing direction
 * at each end.
 */
using UnityEngine;

public class MoveUpGround : MonoBehaviour {
	public float bottom;
	public float top;
	public float speed = 0.02f;
	public float velocity = 0.02f;

	// Use this for initialization
	void Start () {
		bottom = transform.position.y;
		top = bottom + 15.0f;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 position = transform.position;
		// The step is per frame, not scaled by time, so one 15-unit sweep takes 750 frames at
		// 0.02.
		position.y += velocity;
		transform.position = position;
		if(transform.position.y < bottom){
			position = transform.position;
			position.y = bottom;
			transform.position = position;
			velocity = speed;
		}
		if(transform.position.y > top){
			position = transform.position;
			position.y = top;
			transform.position = position;
			velocity = -speed;
		}

	}
}
