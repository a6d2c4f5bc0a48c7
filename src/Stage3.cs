/*
 * Sets up the third stage and tracks height checkpoints. Start picks camera variation 4, sets the
 * retry scene to Stage3, raises the player's MaxZ to 100, and points the goal to Ending. Each
 * frame fails a player more than 30 below the camera. Rising past four heights moves the shared
 * retry point, each once.
 */
using System;
using UnityEngine;
[Serializable]
public class Stage3 : MonoBehaviour {
	public int RetryIndex;
	public Stage3() {	}
	public void Start() {
		GameObject cam = GameObject.Find(("Main Camera"));
		((CameraScript)cam.GetComponent(typeof(CameraScript))).Variation = 4;
		GameObject gameOver = GameObject.Find(("GameOver"));
		((GameOverScript)gameOver.GetComponent(typeof(GameOverScript))).RetryScene = ("Stage3");
		GameObject player = GameObject.Find(("Player"));
		((PlayerScript)player.GetComponent(typeof(PlayerScript))).MaxZ = 100;
		((GoalScript)GameObject.Find(("GoalParticle")).GetComponent(typeof(GoalScript))).NextSceneName = ("Ending");
	}
	public void Update() {
		GameObject player = GameObject.Find(("Player"));
		if (player == null) return;
		GameObject cam = GameObject.Find(("Main Camera"));
		// The fail line follows the camera's y rather than a fixed height.
		if (!(player.transform.position.y >= (cam.transform.position.y - 30f))) ((GameOverScript)GameObject.Find(("GameOver")).GetComponent(typeof(GameOverScript))).OnFadeout = true;
		// Each block bumps RetryIndex, which lets the next block run in the same frame: at y 40
		// from index 0, three checkpoints fire and the point ends at (-61, 40, -132).
		if (RetryIndex <= 0) {
			if (!(player.transform.position.y <= 11)) {
				AdminScript.RetryPoint = new Vector3((-28), 15, (-9));
				RetryIndex++;
			}
		}
		if (RetryIndex <= 1) {
			if (!(player.transform.position.y <= 23)) {
				AdminScript.RetryPoint = new Vector3((-52), 30, (-57));
				RetryIndex++;
			}
		}
		if (RetryIndex <= 2) {
			if (!(player.transform.position.y <= 37)) {
				AdminScript.RetryPoint = new Vector3((-61), 40, (-132));
				RetryIndex++;
			}
		}
		if (RetryIndex <= 3) {
			if (!(player.transform.position.y <= 64)) {
				AdminScript.RetryPoint = new Vector3((-84), 70, (-133));
				RetryIndex++;
			}
		}
	}
}
