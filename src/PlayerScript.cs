/*
 * Moves a rigidbody ball by mouse drag. Pressing the button stores the screen point. Releasing
 * adds an upward impulse along Up, plus a sideways impulse from the drag vector mapped onto the
 * camera's right and forward axes. Each frame it pushes the ball along -Up as gravity, holds z at
 * or below MaxZ by reflecting z velocity, and clamps each velocity axis to a limit set by that
 * axis's share of Up. The stage scripts here write Up and MaxZ from outside. When IsGoal is set,
 * all of this stops and the ball rises at a steady y speed of 1.
 */
using System;
using UnityEngine;
[Serializable]
public class PlayerScript : MonoBehaviour {
	public float Gravity;
	public Vector3 ClickedPosition;
	public float MoveSpeed;
	/// <summary>
	/// Frames left in the red tint after a release; it is set to MaxHighJumpCount and drops by one
	/// per frame, so 8 gives an 8-frame tint.
	/// </summary>
	public int HighJumpCount;
	public int MaxHighJumpCount;
	public float MaxZ;
	public float MaxSpeed;
	/// <summary>
	/// The axis the ball treats as up: gravity pushes along -Up, the jump along +Up, and it also
	/// shapes the speed limits and collision damping.
	/// </summary>
	public Vector3 Up;
	public Vector3 GravityDown;
	public Vector3 Velocity;
	public Vector3 zdir;
	public Vector3 xdir;
	public Vector3 ydir;
	public float msx;
	public float msy;
	public float msz;
	public bool IsGoal;
	public PlayerScript() {
		Gravity = (0.2f);
		ClickedPosition = new Vector3(0, 0, 0);
		MoveSpeed = (8);
		MaxHighJumpCount = (8);
		MaxZ = (7);
		MaxSpeed = (10);
		Up = new Vector3(0, 1, 0);
		GravityDown = new Vector3(0, 0, 0);
		Velocity = new Vector3(0, 0, 0);
		zdir = new Vector3(0, 0, 0);
		xdir = new Vector3(0, 0, 0);
		ydir = new Vector3(0, 0, 0);
	}
	public void Start() {
		this.renderer.material.SetColor(("_Color"), new Color(1, 1, 1));
		GameObject admin = GameObject.Find(("Admin"));
		// Moves the ball only when an Admin object exists and the static retry point is nonzero,
		// so a zero vector means no checkpoint has been stored.
		if (admin != null && !(AdminScript.RetryPoint.magnitude <= 0)) this.transform.position = AdminScript.RetryPoint;
	}
	public void Update() {
		// Reset every frame, so any outside change to MaxSpeed lasts at most one frame.
		MaxSpeed = 10f;
		if (IsGoal) {
			// rigidbody.velocity returns a Vector3 copy, so each component is edited on the copy
			// and then written back.
			Vector3 goalVelocity = this.rigidbody.velocity;
			goalVelocity.x = 0;
			this.rigidbody.velocity = goalVelocity;
			goalVelocity = this.rigidbody.velocity;
			goalVelocity.z = 0;
			this.rigidbody.velocity = goalVelocity;
			goalVelocity = this.rigidbody.velocity;
			goalVelocity.y = 1f;
			this.rigidbody.velocity = goalVelocity;
		} else {
			// Reset to white each frame; the branch below overrides it while the tint counter
			// runs.
			this.renderer.material.SetColor(("_Color"), new Color(1, 1, 1));
			if (HighJumpCount > 0) {
				this.renderer.material.SetColor(("_Color"), new Color(1, 0.5f, 0.5f));
				HighJumpCount--;
			}
			if (Input.GetMouseButtonDown(0)) ClickedPosition = Input.mousePosition;
			if (Input.GetMouseButtonUp(0)) {
				// The jump is ten times the gravity step along Up: with Gravity 0.2 its magnitude
				// is 2.
				Vector3 force = Gravity * 10 * Up;
				this.rigidbody.AddForce(force, ForceMode.Impulse);
				Vector3 v = Input.mousePosition - ClickedPosition;
				// A drag of one third of the shorter screen side maps to 1. On 1920x1080, a 360 px
				// drag gives 360*3/1080 = 1, and longer drags clamp to 1.
				int scrn = Mathf.Min(Screen.width, Screen.height);
				float _x = Mathf.Clamp(v.x * 3f / scrn, (-1), 1);
				float _y = Mathf.Clamp(v.y * 3f / scrn, (-1), 1);
				zdir = GameObject.Find(("Main Camera")).transform.forward.normalized;
				ydir = Up.normalized;
				// Cross(up, forward) gives the camera's right: with up (0,1,0) and forward (0,0,1)
				// the result is (1,0,0).
				xdir = Vector3.Cross(ydir, zdir).normalized;
				HighJumpCount = MaxHighJumpCount;
				// A click with no drag gives only the vertical jump.
				if (!(Mathf.Abs(_x) + Mathf.Abs(_y) <= 0)) {
					float fx = (_x * xdir.x + _y * zdir.x) * MoveSpeed;
					float fz = (_x * xdir.z + _y * zdir.z) * MoveSpeed;
					Vector3 vel = new Vector3(0, 0, 0);
					// With Up.y positive the push lies in the xz plane. With Up along +z, the
					// forward part goes to -y instead. Any other Up gives no sideways push.
					if (!(Up.y <= 0)) vel = new Vector3(fx, 0, fz); else if (!(Up.z <= 0)) vel = new Vector3(fx, (-fz), 0);
					this.rigidbody.AddForce(vel, ForceMode.Impulse);
				}
			}
			// Past MaxZ, the position is clamped and z velocity reversed, so the ball bounces off
			// that plane.
			if (!(this.transform.position.z <= MaxZ)) {
				Vector3 position = this.transform.position;
				position.z = MaxZ;
				this.transform.position = position;
				Vector3 bounced = this.rigidbody.velocity;
				bounced.z = (this.rigidbody.velocity.z) * (-1);
				this.rigidbody.velocity = bounced;
			}
			GravityDown = Gravity * -(Up);
			this.rigidbody.AddForce(GravityDown, ForceMode.Impulse);
			// Each limit is 0.4*MaxSpeed plus 0.6*MaxSpeed times Up's component. With Up (0,1,0)
			// and MaxSpeed 10, msy is 10 while msx and msz are 4.
			msx = (Up.x * 0.6f + 0.4f) * MaxSpeed;
			msy = (Up.y * 0.6f + 0.4f) * MaxSpeed;
			msz = (Up.z * 0.6f + 0.4f) * MaxSpeed;
			// Stored before the clamps below, so it can exceed the limits.
			Velocity = this.rigidbody.velocity;
			if (!(Mathf.Abs(this.rigidbody.velocity.x) <= msx)) {
				Vector3 clampedX = this.rigidbody.velocity;
				clampedX.x = Mathf.Min(msx, Mathf.Max((-msx), this.rigidbody.velocity.x));
				this.rigidbody.velocity = clampedX;
			}
			if (!(Mathf.Abs(this.rigidbody.velocity.y) <= msy)) {
				Vector3 clampedY = this.rigidbody.velocity;
				clampedY.y = Mathf.Min(msy, Mathf.Max((-msy), this.rigidbody.velocity.y));
				this.rigidbody.velocity = clampedY;
			}
			if (!(Mathf.Abs(this.rigidbody.velocity.z) <= msz)) {
				Vector3 clampedZ = this.rigidbody.velocity;
				clampedZ.z = Mathf.Min(msz, Mathf.Max((-msz), this.rigidbody.velocity.z));
				this.rigidbody.velocity = clampedZ;
			}
		}
	}
	/// <summary>
	/// Scales each velocity component by 0.8 plus 0.2 times Up's component: with Up (0,1,0), x and
	/// z keep 80% and y is unchanged. The sound plays only if speed stays above 1 after damping.
	/// </summary>
	public void OnCollisionEnter() {
		Vector3 s = new Vector3(0.8f, 0.8f, 0.8f) + Up * 0.2f;
		Vector3 damped = this.rigidbody.velocity;
		damped.x = this.rigidbody.velocity.x * s.x;
		this.rigidbody.velocity = damped;
		damped = this.rigidbody.velocity;
		damped.y = this.rigidbody.velocity.y * s.y;
		this.rigidbody.velocity = damped;
		damped = this.rigidbody.velocity;
		damped.z = this.rigidbody.velocity.z * s.z;
		this.rigidbody.velocity = damped;
		if (!(this.rigidbody.velocity.magnitude <= 1)) this.audio.Play();
	}
}
