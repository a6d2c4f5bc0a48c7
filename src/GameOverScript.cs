/*
 * Runs the game-over screen once OnFadeout is set. Update swaps the "BGM" music for "GameOverBGM"
 * and darkens the screen through ScreenAlpha. Once that reaches half, it fades in the game-over
 * image through GameOverAlpha. OnGUI draws both layers with those alphas. A click after the screen
 * is half dark reloads RetryScene.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	public Texture2D BlackTexture;
	public float ScreenAlpha;
	public float GameOverAlpha;
	public float FadeoutSpeed = 0.5f;
	public bool OnFadeout;
	
	public float Depth = 1.0f;
	
	public Vector3 RetryPoint = new Vector3(-10.0f, 5.0f, 0.0f);
	public string RetryScene = "Game";

	// Use this for initialization
	void Start () {
		// OnGUI stretches this texture over the whole screen, tinted by GUI.color.
		BlackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
		BlackTexture.SetPixel(0, 0, Color.white);
		BlackTexture.Apply();
		
		Color color = transform.guiTexture.color;
		color.a = 0;
		// The GUITexture's own image is hidden; OnGUI draws its texture by hand instead.
		transform.guiTexture.color = color;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!OnFadeout) return;
		GameObject GameOverBGM = GameObject.Find("GameOverBGM");
		// Checking isPlaying restarts the game-over music whenever it stops, stopping "BGM" again
		// each time.
		if (GameOverBGM.audio.isPlaying == false) {
			GameObject BGM = GameObject.Find("BGM");
			BGM.audio.Stop();
			GameOverBGM.audio.Play();
		}
		
		if (GameOverAlpha < 1.0f) {
			// With FadeoutSpeed 0.5, ScreenAlpha reaches 0.5 after about 1 second. GameOverAlpha
			// then rises at 0.25 per second and is full about 4 seconds later.
			float attenuation = Mathf.Clamp01(Time.deltaTime * FadeoutSpeed);
			
			ScreenAlpha += attenuation;
			if (ScreenAlpha > 1.0f) ScreenAlpha = 1.0f;
			
			if (ScreenAlpha >= 0.5f) GameOverAlpha += attenuation* 0.5f;
			if (GameOverAlpha > 1.0f) GameOverAlpha = 1.0f;
			
		}
		else {
			
			GameObject player = GameObject.Find("Player");
			// The player is removed only once the image is fully shown, if it still exists.
			if (player != null) Destroy(player);
		}
		
		if (ScreenAlpha>0.5f && Input.GetMouseButtonDown(0)) Application.LoadLevel(RetryScene);
		
	}
	void OnGUI() {
		if (!OnFadeout) return;
		
		GUI.color = new Color(0, 0, 0, ScreenAlpha);
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height) , BlackTexture);
		
		GUI.color = new Color(1, 1, 1, GameOverAlpha);
		
		Texture texture = transform.guiTexture.texture;
		// The image is a 512 by 256 rectangle centred on the screen.
		GUI.DrawTexture(new Rect(Screen.width/2-256, Screen.height/2-128, 512, 256), texture);
		
		
	}
}
