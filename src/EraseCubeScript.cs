using UnityEngine;

public class EraseCubeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision collision) {
		GameObject collider = collision.gameObject;
		if (collider.name == "Player") {
			// The cube vanishes on contact and bounces the player up with a 20-unit impulse.
			Destroy(this.gameObject);
			collider.rigidbody.AddForce(new Vector3(0.0f, 20.0f, 0.0f), ForceMode.Impulse);
		}
	}
}
