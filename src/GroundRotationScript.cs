using UnityEngine;

public class GroundRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed step of 0.2 degrees per frame, so the spin rate depends on frame rate.
		transform.Rotate(new Vector3(0.0f, 0.0f, -0.2f));
	}
}
