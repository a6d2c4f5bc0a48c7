using UnityEngine;

public class GameScript : MonoBehaviour {
	public Texture2D BlackTexture;
	public float ScreenAlpha = 1.0f;
	public float FadeoutSpeed = 0.5f;

	// Use this for initialization
	void Start () {
		BlackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
		BlackTexture.SetPixel(0, 0, Color.white);
		BlackTexture.Apply();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI() {
		// The scene opens black and fades out at 0.5 per second; drawing stops once alpha reaches
		// 0.
		if (!(ScreenAlpha > 0)) return;
		
		float attenuation = Mathf.Clamp01(Time.deltaTime*FadeoutSpeed);
		
		// OnGUI runs several times per frame; only the repaint, once a frame, advances the fade.
		if (Event.current.type == EventType.Repaint) ScreenAlpha -= attenuation;
		
		GUI.color = new Color(0, 0, 0, ScreenAlpha);
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height) , BlackTexture);
	}
}
