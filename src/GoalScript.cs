/*
 * Detects when the player comes within 2 units of this object horizontally. It then marks both
 * this object and the player's PlayerScript as at the goal, and swaps the music to "ClearBGM".
 * OnGUI fades in the "Clear" and "ClearGround" textures. Once Alpha reaches 0.5, a click resets
 * AdminScript's static values and loads NextSceneName.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour {
	public bool IsGoal;
	public float Alpha;
	public string NextSceneName = "Title";

	// Use this for initialization
	void Start () {
		Color ClearColor = GameObject.Find("Clear").guiTexture.color;
		ClearColor.a = Alpha;
		GameObject.Find("Clear").guiTexture.color = ClearColor;
	
		GUITexture ClearGround = GameObject.Find("ClearGround").guiTexture;
		Color GroundColor = ClearGround.color;
		GroundColor.a = Alpha;
		ClearGround.color = GroundColor;
		
		Rect inset = ClearGround.pixelInset;
		
		// The inset is centred on the object's position, so an 800 by 600 screen gives x -400, y
		// -300, width 800, height 600, covering the screen when the object sits at the viewport
		// centre.
		inset.x = -Screen.width / 2;
		inset.y = -Screen.height / 2;
		inset.width = Screen.width;
		inset.height = Screen.height;
		
		ClearGround.pixelInset = inset;
		
	
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.Find("Player");
		if (player == null) return;
		Vector3 distance = transform.position - player.transform.position;
		// Zeroing y means only the horizontal gap counts, whatever the player's height.
		distance.y = 0;
		
		if ( distance.magnitude < 2.0f) {
			IsGoal = true;
	
			((PlayerScript)player.GetComponent(typeof(PlayerScript))).IsGoal = true;
	
			// The isPlaying check starts the clear music once and restarts it whenever it stops.
			if (GameObject.Find("ClearBGM").audio.isPlaying == false) {
				GameObject.Find("BGM").audio.Stop();
				GameObject.Find("ClearBGM").audio.Play();
		
			}
	
		}
		
	// Clicks are ignored until the fade finishes, about 5 seconds after reaching the goal. Then
	// the static values AdminScript keeps across scenes are set back to their starting values
	// before loading.
	if (Alpha>=0.5f && Input.GetMouseButtonDown(0)) { 
		AdminScript.RetryPoint = new Vector3(0.0f, 0.0f, 0.0f);
		AdminScript.SkipOpening = false;
		Application.LoadLevel(this.NextSceneName);
		}
	
	}
	
	void OnGUI() {
		if (!IsGoal) return;
		// Alpha rises about 0.1 per second up to 0.5 (about 5 s), on the repaint alone, as OnGUI runs
		// several times a frame; the background gets half of it.
		if (Event.current.type == EventType.Repaint) Alpha += Mathf.Clamp01(Time.deltaTime) * 0.1f;
		if (Alpha > 0.5f) Alpha = 0.5f;
		
		Color ClearColor = GameObject.Find("Clear").guiTexture.color;
		ClearColor.a = Alpha;
		GameObject.Find("Clear").guiTexture.color = ClearColor;
		
		Color GroundColor = GameObject.Find("ClearGround").guiTexture.color;
		GroundColor.a = Alpha * 0.5f;
		GameObject.Find("ClearGround").guiTexture.color = GroundColor;
		
	}
}
