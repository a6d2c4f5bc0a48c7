using UnityEngine;

/*=============================================
 アドミン
 
 1.タグ付をしておくとゲーム全体で使われるデータが保持される。
 2.SkipOpeningは名前の通りです。
 3.RetryPoint 復活地点
=============================================*/

public class AdminScript : MonoBehaviour {
	/// <summary>
	/// Static fields outlive scene loads, so these values carry across retries and level changes
	/// until something resets them.
	/// </summary>
	public static bool SkipOpening = false;
	public static Vector3 RetryPoint = new Vector3(0.0f, 0.0f, 0.0f);
	
	// Awake is called when script instance is being loaded.
	void Awake () {
		// Keeps this object alive across Application.LoadLevel so it is not rebuilt per scene.
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
