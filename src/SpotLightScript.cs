/*
 * Sweeps a light in a loop: theta rises by speed, wraps to 0 past 2, and drives each frame's
 * rotation step through cos and sin.
 */
using System;
using UnityEngine;
[Serializable]
public class SpotLightScript : MonoBehaviour {
	public float theta;
	public float speed;
	public SpotLightScript() { speed = (0.002f);	}
	public void Start() {	}
	public void Update() {
		theta += speed;
		if (!(theta <= 2)) theta = 0;
		this.transform.Rotate(new Vector3((Mathf.Cos(theta * 3.14f) * speed * 20), (Mathf.Sin(theta * 3.14f) * speed * 20), 0));
	}
}
