/*
 * Fades in a logo by frame count, then darkens the screen and loads "Game". Logo alpha is
 * frameCount times 0.005, full at frame 200. That sets OnFadeout, so OnGUI draws a full-screen
 * black overlay with rising alpha. Update loads the scene once ScreenAlpha reaches 1.
 */
using System;
using UnityEngine;
[Serializable]
public class TitleScript : MonoBehaviour {
	public GameObject Brinonor;
	public float AlphaSpeed;
	public Texture2D BlackTexture;
	public float ScreenAlpha;
	public bool OnFadeout;
	public float FadeoutSpeed;
	public TitleScript() {
		AlphaSpeed = (0.005f);
		FadeoutSpeed = (0.5f);
	}
	public void Start() {
		Brinonor = GameObject.Find(("BrinonorLogo"));
		Color logoColor = Brinonor.guiTexture.color;
		logoColor.a = 0;
		Brinonor.guiTexture.color = logoColor;
		BlackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
		BlackTexture.SetPixel(0, 0, Color.white);
		BlackTexture.Apply();
	}
	public void Update() {
		// Time.frameCount counts frames since the application started.
		float logoAlpha = Time.frameCount * AlphaSpeed;
		Color logoColor = Brinonor.guiTexture.color;
		logoColor.a = Mathf.Min(1f, logoAlpha);
		Brinonor.guiTexture.color = logoColor;
		if (!(logoAlpha < 1f)) OnFadeout = true;
		if (!(ScreenAlpha < 1f)) Application.LoadLevel(("Game"));
	}
	public void OnGUI() {
		if (!OnFadeout) return;
		float attenuation = Mathf.Clamp01(Time.deltaTime * FadeoutSpeed);
		// Only Repaint events add alpha, since OnGUI can run several times per frame. At
		// FadeoutSpeed 0.5 this takes about two seconds.
		if (Event.current.type == EventType.Repaint) ScreenAlpha += attenuation;
		GUI.color = new Color(0, 0, 0, ScreenAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BlackTexture);
	}
}
