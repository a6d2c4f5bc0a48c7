/*
 * Runs the title fades. While IsEnable is set, the tap prompt's alpha bounces between 0 and 0.5. A
 * click or the Skip flag clears IsEnable, after which both prompt and title fade out. Start copies
 * the static SkipOpening flag into Skip and then sets it true, when an Admin object exists.
 */
using System;
using UnityEngine;
[Serializable]
public class StartScript : MonoBehaviour {
	public float TitleAlpha;
	public float Alpha;
	public float Speed;
	public GameObject TitleLogo;
	public GameObject TapLogo;
	public bool IsEnable;
	public bool Skip;
	public StartScript() {
		TitleAlpha = 1f;
		Speed = (0.4f);
		IsEnable = true;
	}
	public void Start() {
		TitleLogo = GameObject.Find(("TitleLogo"));
		TapLogo = GameObject.Find(("TapAndStart"));
		if (TapLogo != null) {
			Color tapColor = TapLogo.guiTexture.color;
			tapColor.a = Alpha;
			TapLogo.guiTexture.color = tapColor;
		}
		GameObject admin = GameObject.Find(("Admin"));
		if (admin != null) {
			Skip = AdminScript.SkipOpening;
			AdminScript.SkipOpening = true;
		}
	}
	public void Update() {
		// Once disabled, Speed stays negative, so Alpha rests at 0 instead of bouncing.
		if (!IsEnable) Speed = (-Mathf.Abs(Speed));
		// deltaTime is capped at 1 per frame; at Speed 0.4 the prompt takes 1.25 s to go from 0 to
		// 0.5.
		Alpha += Mathf.Clamp01(Time.deltaTime) * Speed;
		if (!(Alpha <= 0.5f)) {
			Alpha = 0.5f;
			if (IsEnable) Speed *= -1;
		}
		if (!(Alpha >= 0)) {
			Alpha = 0;
			if (IsEnable) Speed *= -1;
		}
		// The title fades at twice the prompt rate: 0.8 per second, from 1 to 0 in 1.25 s.
		if (!IsEnable) TitleAlpha += Mathf.Clamp01(Time.deltaTime) * Speed * 2;
		if (!(TitleAlpha >= 0)) TitleAlpha = 0;
		if (TapLogo != null) {
			Color tapColor = TapLogo.guiTexture.color;
			tapColor.a = Alpha;
			TapLogo.guiTexture.color = tapColor;
		}
		if (TitleLogo != null) {
			Color titleColor = TitleLogo.guiTexture.color;
			titleColor.a = TitleAlpha;
			TitleLogo.guiTexture.color = titleColor;
		}
		if (Input.GetMouseButtonDown(0) || Skip) IsEnable = false;
	}
}
