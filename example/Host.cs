/*
 * Builds the game's scenes from code and plays them from text commands. RegisterScenes gives
 * Engine one builder per scene name, and Engine runs that builder when the scene loads; every
 * GameObject a builder makes joins the engine's object list. Run then turns each input line into
 * Engine frames with the given mouse state, or into a text listing of every object and its
 * scripts' public fields.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part that Unity's player does: builds each scene's objects with their scripts at
/// placeholder positions (there is no level geometry and no art), plays frames and feeds the mouse
/// from one command a line: "down X Y", "up X Y", "wait N" and "show".
/// </summary>
public static class Host {
	/// <summary>
	/// Scenes must be registered before Launch, because Launch runs the builder stored under the
	/// scene's name. The first argument picks that scene, and Title is used when there is none.
	/// </summary>
	public static void Main(string[] args) {
		RegisterScenes();
		Engine.Launch(args.Length > 0 ? args[0] : "Title");
		Run(Console.In, Console.Out);
	}

	/// <summary>
	/// RegisterScene stores each builder by name and overwrites any earlier one, so this can be
	/// called again, as every test launch does, without a duplicate-key error.
	/// </summary>
	public static void RegisterScenes() {
		Engine.RegisterScene("Title", () => {
			// AddComponent sends Awake at once, so a script's Awake can find by name only the
			// objects made before it here. Engine later sends Start and Update in this same
			// creation order.
			Make("Admin", 0, 0, 0, typeof(AdminScript));
			Make("Main Camera", 0, 1, -10, typeof(TitleScript));
			Picture("BrinonorLogo");
		});
		Engine.RegisterScene("Game", () => {
			Stage(typeof(Stage1), new Vector3(-250, 0, 0));
			Make("Cube", -8, 0, 0, typeof(CubeScript), typeof(Rigidbody), typeof(Collider));
			Make("EraseCube", -4, 0, 0, typeof(EraseCubeScript), typeof(Collider));
			Make("SpotLight", 0, 10, 0, typeof(SpotLightScript));
		});
		Engine.RegisterScene("Stage2", () => {
			Stage(typeof(Stage2), new Vector3(-90, 75, -140));
			Make("MoveUpGround", -10, 0, -5, typeof(MoveUpGround));
			Make("UpDownGround", -20, 0, -20, typeof(UpDownGround));
		});
		Engine.RegisterScene("Stage3", () => {
			Stage(typeof(Stage3), new Vector3(0, 0, -100));
			Make("Boss", 0, 0, -5, typeof(BossScript), typeof(Rigidbody), typeof(Collider));
			Make("RotationGround", 0, -1, -10, typeof(GroundRotationScript));
		});
		Engine.RegisterScene("Ending", () => {
			Make("Main Camera", 0, 1, -10, typeof(EndingSequence));
			foreach (string slide in new[] { "Ending", "Ending2", "Ending3", "Ending4" }) Picture(slide);
		});
	}

	// What the three stages share; the ball starts at the origin.
	static void Stage(Type stage, Vector3 goal) {
		Make("Main Camera", 0, 4, 10, typeof(CameraScript), typeof(StartScript), typeof(GameScript));
		foreach (string picture in new[] { "TitleLogo", "TapAndStart", "Clear", "ClearGround", "GameOver" }) Picture(picture);
		GameObject.Find("GameOver").AddComponent(typeof(GameOverScript));
		// Only the main music starts playing; the game-over and clear tracks are created stopped.
		Make("BGM", 0, 0, 0, typeof(AudioSource)).audio.Play();
		Make("GameOverBGM", 0, 0, 0, typeof(AudioSource));
		Make("ClearBGM", 0, 0, 0, typeof(AudioSource));
		Make("Player", 0, 0, 0, typeof(PlayerScript), typeof(Rigidbody), typeof(Renderer), typeof(AudioSource), typeof(Collider));
		Make("GoalParticle", goal.x, goal.y, goal.z, typeof(GoalScript));
		Make("Stage", 0, 0, 0, stage);
	}

	static GameObject Make(string name, float x, float y, float z, params Type[] components) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		foreach (Type component in components) made.AddComponent(component);
		return made;
	}

	// A GUITexture with a blank placeholder texture.
	static void Picture(string name) {
		Make(name, 0, 0, 0, typeof(GUITexture)).guiTexture.texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
	}

	public static void Run(TextReader input, TextWriter output) {
		// Invariant culture makes float.Parse read "1.5" with a dot, and makes the alpha values
		// that Show writes use a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		for (string line; (line = input.ReadLine()) != null; ) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0]) {
				case "down":
				case "up":
					// Each down or up plays exactly one frame with that single button edge, and z
					// is set to 0. A missing or non-numeric coordinate throws, which ends Run.
					Engine.Frame(words[0] == "down", words[0] == "up", new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
					break;
				case "wait":
					// The waited frames keep the last position given, because Input.mousePosition
					// holds it between frames. A count of 0 or less plays no frames.
					for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(false, false, Input.mousePosition);
					break;
				case "show":
					Show(output);
					break;
				default:
					output.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	// The inspector's view of the loaded scene.
	static void Show(TextWriter output) {
		output.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject shown in Engine.Objects) {
			string line = shown.name + " at " + shown.transform.position;
			if (shown.rigidbody != null) line += " velocity " + shown.rigidbody.velocity;
			if (shown.guiTexture != null) line += " alpha " + shown.guiTexture.color.a;
			output.WriteLine(line);
			foreach (MonoBehaviour script in shown.GetComponents<MonoBehaviour>()) {
				line = "  " + script.GetType().Name;
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) line += " " + field.Name + "=" + field.GetValue(script);
				output.WriteLine(line);
			}
		}
	}
}
