/*
 * Makes a block that pushes itself along z with a small impulse each frame while the player is
 * near it in x. Touching the player destroys the player and starts the fade on GameOverScript.
 * Start sets Variation to 0 and Speed to (0, 0, 0.1), replacing any values set in the inspector.
 */
using UnityEngine;

public class CubeScript : MonoBehaviour {
	public Vector3 Speed;
	public Vector3 Velocity;
	public int Variation;
	// 0 追尾型(x軸固定)
	// 1 追尾型
	
	// Use this for initialization
	void Start () {
		Variation = 0;
		Speed = new Vector3(0.0f, 0.0f, 0.1f);
		Velocity = Speed;
		
	}
	
	// Update is called once per frame
	void Update () {
	//追尾型のみ
		GameObject player = GameObject.Find("Player");
		if (player == null) return;
		
		Vector3 Distance = player.transform.position - transform.position;
		
		if (Variation == 0) {
			
			float distanceXSquared = Distance.x * Distance.x;
	
			// A squared gap over 10 means more than about 3.16 units in x, and no force is
			// applied.
			if (distanceXSquared > 10.0) return;
			// The height comparison picks the sign of the z push: player level or above gives
			// -0.1, player below gives +0.1.
			if (Distance.y >= 0.0f) Velocity = -Speed;
			else Velocity = Speed;
			
			if (player.transform.position.z > 20 && rigidbody.velocity.z > 0){
				Vector3 rigidbody_velocity = rigidbody.velocity;
				rigidbody_velocity.z *= -1;
				rigidbody.velocity = rigidbody_velocity;
			}
			
		}
		else if (Variation == 1) {
			
			
			
		}
		else return;
		
		rigidbody.AddForce(Velocity, ForceMode.Impulse);
		
		
	
	}
	
	void OnCollisionEnter(Collision collision) {
		GameObject collider = collision.gameObject;
		if (collider.name == "Player") {
			Destroy(collider);
			// This needs an object named "GameOver"; setting OnFadeout starts its game-over
			// sequence.
			GameObject.Find("GameOver").GetComponent<GameOverScript>().OnFadeout = true;
		}
	}
}
