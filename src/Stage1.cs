/*
 * Sets the first stage's rules from the player's x position. Within each band it sets the player's
 * Up and the camera Variation, moves the shared retry point past thresholds, and starts the
 * game-over fade when the player falls too far. Start points the goal at Stage2.
 */
using System;
using UnityEngine;
[Serializable]
public class Stage1 : MonoBehaviour {
	public Stage1() {	}
	public void Start() { ((GoalScript)GameObject.Find(("GoalParticle")).GetComponent(typeof(GoalScript))).NextSceneName = ("Stage2");	}
	public void Update() {
		GameObject player = GameObject.Find(("Player"));
		if (player == null) return;
		// There are three bands. Below x -180 the player is upright with camera 2. From -180 to
		// -80, Up is +z with camera 1. Elsewhere the scene keeps the player's current Up.
		if (!(player.transform.position.x >= (-180f))) {
			((PlayerScript)player.GetComponent(typeof(PlayerScript))).Up = new Vector3(0, 1, 0);
			((CameraScript)GameObject.Find(("Main Camera")).GetComponent(typeof(CameraScript))).Variation = 2;
			// Falling below y -30 in this band starts the fade.
			if (!(player.transform.position.y >= (-30f))) ((GameOverScript)GameObject.Find(("GameOver")).GetComponent(typeof(GameOverScript))).OnFadeout = true;
		} else if (!(player.transform.position.x >= (-80f))) {
			((PlayerScript)player.GetComponent(typeof(PlayerScript))).Up = new Vector3(0, 0, 1);
			((CameraScript)GameObject.Find(("Main Camera")).GetComponent(typeof(CameraScript))).Variation = 1;
			// Both checks run in order, so the further threshold wins: at x -172 the retry point
			// ends at (-170, 0, 0).
			if (!(player.transform.position.x >= (-125))) AdminScript.RetryPoint = new Vector3((-125), 10, 0);
			if (!(player.transform.position.x >= (-170))) AdminScript.RetryPoint = new Vector3((-170), 0, 0);
			// Here Up is +z, so falling means z decreasing, and the fade starts below z -30.
			if (!(player.transform.position.z >= (-30f))) ((GameOverScript)GameObject.Find(("GameOver")).GetComponent(typeof(GameOverScript))).OnFadeout = true;
		} else {
			if (!(player.transform.position.y >= (-30f))) ((GameOverScript)GameObject.Find(("GameOver")).GetComponent(typeof(GameOverScript))).OnFadeout = true;
			// The later check overrides this one, so at x -60 the point is (-55, 3, 0).
			if (!(player.transform.position.x >= (-25))) AdminScript.RetryPoint = new Vector3((-25), 3, 0);
			if (!(player.transform.position.x >= (-55))) AdminScript.RetryPoint = new Vector3((-55), 3, 0);
		}
	}
}
