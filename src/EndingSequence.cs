/*
 * Shows four full-screen GUITexture slides named "Ending" to "Ending4" in order, driven by mouse
 * clicks. Start hides all four. Update fades the current slide in and fades the previous one out
 * five times faster. A click moves to the next slide only once the current one is fully opaque.
 */
using UnityEngine;

public class EndingSequence : MonoBehaviour {

	public int seq;
	public bool IsNext;
	
	// Use this for initialization
	void Start () {
		
		GameObject End1 = GameObject.Find("Ending");
		GameObject End2 = GameObject.Find("Ending2");
		GameObject End3 = GameObject.Find("Ending3");
		GameObject End4 = GameObject.Find("Ending4");
		

		SetAlpha(End1, 0);
		SetAlpha(End2, 0);
		SetAlpha(End3, 0);
		SetAlpha(End4, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject End1 = GameObject.Find("Ending");
		GameObject End2 = GameObject.Find("Ending2");
		GameObject End3 = GameObject.Find("Ending3");
		GameObject End4 = GameObject.Find("Ending4");
		
		bool seq0 = (seq==0) && (End1.guiTexture.color.a >= 1.0f) ;
		bool seq1 = (seq==1) && (End2.guiTexture.color.a >= 1.0f) ;
		bool seq2 = (seq==2) && (End3.guiTexture.color.a >= 1.0f) ;
		bool seq3 = (seq==3) && (End4.guiTexture.color.a >= 1.0f) ;
		
		if (Input.GetMouseButtonDown(0)) {
			// The click that moves seq from 3 to 4 also passes the seq == 4 check below in the
			// same frame, so it loads "Title" at once.
			if (seq0 || seq1 || seq2 || seq3) seq++;
		}
		
		if (Input.GetMouseButtonDown(0)&&(seq==4)){
			Application.LoadLevel("Title");
		
		}
		
		// At 0.2 per second a slide takes 5 seconds to reach full opacity; the fade-out rate of
		// 1.0 per second clears the previous slide in 1 second.
		float FadeSpeed = 0.2f;
		
		if (seq==0) {
			SetAlpha(End1, End1.guiTexture.color.a + Mathf.Clamp01(Time.deltaTime)*FadeSpeed);
		}
		
		if (seq==1) {
			SetAlpha(End1, End1.guiTexture.color.a - Mathf.Clamp01(Time.deltaTime)*FadeSpeed*5);
			SetAlpha(End2, End2.guiTexture.color.a + Mathf.Clamp01(Time.deltaTime)*FadeSpeed);
		}
		if (seq==2) {
			SetAlpha(End2, End2.guiTexture.color.a - Mathf.Clamp01(Time.deltaTime)*FadeSpeed*5);
			SetAlpha(End3, End3.guiTexture.color.a + Mathf.Clamp01(Time.deltaTime)*FadeSpeed);
		}
		if (seq==3) {
			SetAlpha(End3, End3.guiTexture.color.a - Mathf.Clamp01(Time.deltaTime)*FadeSpeed*5);
			SetAlpha(End4, End4.guiTexture.color.a + Mathf.Clamp01(Time.deltaTime)*FadeSpeed);
		}
		
		// Clamping every frame keeps fading slides from going below 0 and incoming slides from
		// going above 1.
		SetAlpha(End1, Mathf.Clamp01(End1.guiTexture.color.a));
		
		SetAlpha(End2, Mathf.Clamp01(End2.guiTexture.color.a));
		
		SetAlpha(End3, Mathf.Clamp01(End3.guiTexture.color.a));
		
		SetAlpha(End4, Mathf.Clamp01(End4.guiTexture.color.a));
		
	}
	
	void SetAlpha(GameObject target, float alpha) {
		// Color is a struct, so the copy is edited and then assigned back; changing the returned
		// value alone would not affect the texture.
		Color color = target.guiTexture.color;
		color.a = alpha;
		target.guiTexture.color = color;
	}
}
