/*
 * Drives a boss that charges horizontally at the object named "Player", re-aiming about every
 * three seconds, while a constant downward impulse holds it down. Update does nothing while the
 * StartScript on "Main Camera" has IsEnable set. Each frame it also sets the player's MaxSpeed to
 * 20. A fall below y -50 moves "GoalParticle" to z -15, and collisions clamp the charge speed.
 */
using UnityEngine;

public class BossScript : MonoBehaviour {
	public float DashCount;
	
	public float Speed = 10.0f;
	public float MaxVelocity = 0.5f;
	public Vector3 Velocity = new Vector3(0.0f, 0.0f, 0.0f);
	
	public bool IsDead;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		StartScript startscript = (StartScript)GameObject.Find("Main Camera").GetComponent(typeof(StartScript));
		if (startscript.IsEnable) return;
		// IsDead makes the particle move happen only on the first frame below -50.
		if (transform.position.y < -50 && !IsDead){
			IsDead = true;
			Vector3 v = GameObject.Find("GoalParticle").transform.position;
			v.z = -15;
			GameObject.Find("GoalParticle").transform.position = v;
		}
		
		GameObject player = GameObject.Find("Player");
		
		if (player == null) return;
		
		((PlayerScript)player.GetComponent(typeof(PlayerScript))).MaxSpeed = 20.0f;
		
		// Clamp01 caps each frame's share at one second, so a long stall adds at most 1 to the
		// timer.
		DashCount += Mathf.Clamp01(Time.deltaTime);
		
		if (DashCount > 3.0f){
			// With y zeroed, the charge is horizontal at exactly Speed; a player 6 in x and 8 in z
			// away gives (0.6, 0, 0.8) * 10 = (6, 0, 8).
			Vector3 direction = player.transform.position - transform.position;
			direction.y = 0;
			Velocity = direction.normalized * Speed;
			DashCount = 0;
		}
		
		// Only x and z are replaced, so vertical motion is left to gravity and the impulse below.
		Vector3 rigidbody_velocity = rigidbody.velocity;
		rigidbody_velocity.x = Velocity.x;
		rigidbody_velocity.z = Velocity.z;
		rigidbody.velocity = rigidbody_velocity;
		rigidbody.AddForce(new Vector3(0.0f, -20.0f, 0.0f), ForceMode.Impulse);
	}
	
	void OnCollisionEnter(Collision collision) {
		Vector3 rigidbody_velocity = rigidbody.velocity;
		// Any hit clamps horizontal speed to ±MaxVelocity, and the dash's Velocity with it, cutting
		// the dash short until the next re-aim.
		rigidbody_velocity.x = Mathf.Min(MaxVelocity, Mathf.Max(-MaxVelocity, rigidbody_velocity.x));
		rigidbody_velocity.z = Mathf.Min(MaxVelocity, Mathf.Max(-MaxVelocity, rigidbody_velocity.z));
		rigidbody.velocity = rigidbody_velocity;
		Velocity.x = rigidbody_velocity.x;
		Velocity.z = rigidbody_velocity.z;
		
		GameObject collider = collision.gameObject;
		if (collider.name == "Player") {
		}
			
	}
}
