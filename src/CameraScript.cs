/*
 * Places the camera each frame relative to the object named "Player", with Variation choosing one
 * of five framings. Mode 0 jumps straight to its spot every frame. Modes 1 to 4 glide toward a
 * target point and snap onto it once close. Modes 3 and 4 follow the highest player height seen
 * rather than the current one, so the camera rises as the player climbs but does not sink again.
 * Variation values outside 0 to 4 leave the camera where it is.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	/// <summary>
	/// Read every frame, so changing it at run time switches the framing on the next Update.
	/// </summary>
	public int Variation;
	
	/// <summary>
	/// Kept across frames for modes 3 and 4; it only grows from its starting value, up to that
	/// mode's cap.
	/// </summary>
	public float MaxY;

	// Use this for initialization
	void Start () {
		// プレイヤーを探して見つかったらこいつの隣に移動させる
		GameObject player = GameObject.Find("Player");
		if (player == null) return;
		
		Vector3 position = transform.position;
		position.x = player.transform.position.x;
		position.y = player.transform.position.y;
		position.z = player.transform.position.z;
		transform.position = position;
		// Start puts the camera right on the player and looks at the origin; Update then moves it
		// to the framing on its first frame.
		transform.LookAt(new Vector3(0.0f, 0.0f, 0.0f));
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.Find("Player");
		if (player == null) return;
		
		Transform player_transform = player.transform;
		float player_x = player_transform.position.x;
		float player_y = player_transform.position.y;
		float player_z = player_transform.position.z;
		
		// プレイヤーの位置に基づいたカメラの移動持続値
		float delta_x = 0.0f;
		float delta_y = 0.0f;
		float delta_z = 0.0f;
		// プレイヤーの位置に基づいたカメラの移動持続値から求めた目的移動値
		Vector3 destination_vector = new Vector3(0.0f, 0.0f, 0.0f);
		
		// やってることはminecraftの視点変更ボタンと同じ。
		if (Variation == 0) {
			// 横方向
			delta_x = player_x + 1;
			// In mode 0 only x follows the player; y stays at 4 and z at 10, with no easing.
			delta_y = + 4;
			delta_z = + 10;
			
			Vector3 new_position = transform.position;
			new_position.x = delta_x;
			new_position.y = delta_y;	//y座標固定なのは行き過ぎた時が怖いから
			new_position.z = delta_z;
			transform.position = new_position;
					
			// Aims 5 units toward lower x from the player, at y 0 and z 0, so the view tilts down
			// toward that line.
			transform.LookAt( new Vector3(player_x - 5, 0, 0) );
		}
		else if (Variation == 1){
			delta_x = player_x + 1;
			delta_y = player_y - 5;
			delta_z = -5;
			
			destination_vector.x = delta_x - transform.position.x;
			destination_vector.y = delta_y - transform.position.y;
			destination_vector.z = delta_z - transform.position.z;
			
			// Movement is 0.1 per frame, not scaled by time, so glide speed depends on frame rate.
			// From 0.45 away, steps leave 0.35, 0.25 and then 0.15, which is under 0.2, so the
			// next frame snaps onto the target.
			if (destination_vector.magnitude < 0.2f) {
				Vector3 new_position = transform.position;
				new_position.x = delta_x;
				new_position.y = delta_y;
				new_position.z = delta_z;
				transform.position = new_position;
			}
			else transform.position += destination_vector.normalized * 0.1f;
			
			// The look target is offset from the camera target by (-6, +5, -10).
			transform.LookAt( new Vector3(delta_x - 6, delta_y + 5, delta_z - 10) );
			
		}
		else if (Variation == 2){
			delta_x = player_x + 1;
			// Mode 2 keeps the camera at a fixed y of -6 and z of 0, following the player only in
			// x.
			delta_y = -6;
			delta_z = 0;
			
			destination_vector.x = delta_x - transform.position.x;
			destination_vector.y = delta_y - transform.position.y;
			destination_vector.z = delta_z - transform.position.z;
			
			if (destination_vector.magnitude < 0.2f) {
				Vector3 new_position = transform.position;
				new_position.x = delta_x;
				new_position.y = delta_y;
				new_position.z = delta_z;
				transform.position = new_position;
			}
			else transform.position += destination_vector.normalized * 0.1f;
			
			transform.LookAt( new Vector3(delta_x - 5, -10, -10) );
		}
		else if (Variation == 3){
			// 上に登るに連れてカメラの位置が遠ざかる
			
			if (GameObject.Find("Player") != null)
				MaxY = Mathf.Max (MaxY, GameObject.Find("Player").transform.position.y);
			
			// The cap stops the camera climbing further; a player peaking at y 80 leaves MaxY at
			// 70 and the camera target at y 75.
			MaxY = Mathf.Min(MaxY, 70.0f);
			
			delta_x = player_x + 1;
			delta_y = MaxY + 5;
			delta_z = player_z + 20;
			
			destination_vector.x = delta_x - transform.position.x;
			destination_vector.y = delta_y - transform.position.y;
			destination_vector.z = delta_z - transform.position.z;
			
			if (destination_vector.magnitude < 0.2f) {
				Vector3 new_position = transform.position;
				new_position.x = delta_x;
				new_position.y = delta_y;
				new_position.z = delta_z;
				transform.position = new_position;
			}
			else transform.position += destination_vector.normalized * 0.1f;
			
			transform.LookAt( new Vector3(delta_x - 1, delta_y - 3, delta_z - 10) );
		}
		else if (Variation == 4){
			// 上に登るに連れてカメラの位置が遠ざかる
			
			if (GameObject.Find("Player") != null)
				MaxY = Mathf.Max (MaxY, GameObject.Find("Player").transform.position.y);
			
			// With a cap of 5, the camera target never goes above y 10, however high the player
			// climbs.
			MaxY = Mathf.Min(MaxY, 5.0f);
			
			delta_x = player_x + 1;
			delta_y = MaxY + 5;
			delta_z = player_z + 15;
			
			destination_vector.x = delta_x - transform.position.x;
			destination_vector.y = delta_y - transform.position.y;
			destination_vector.z = delta_z - transform.position.z;
			
			if (destination_vector.magnitude < 0.2f) {
				Vector3 new_position = transform.position;
				new_position.x = delta_x;
				new_position.y = delta_y;
				new_position.z = delta_z;
				transform.position = new_position;
			}
			else transform.position += destination_vector.normalized * 0.1f;
			
			transform.LookAt( new Vector3(delta_x - 1, delta_y - 3, delta_z - 10) );
		}
	
	}
}
