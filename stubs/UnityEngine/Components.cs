// Stand-in for Unity: the components the scripts use. Nothing is drawn and no sound is made; each
// keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1.0f;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}

	// Contact is found between spheres of this radius around the objects' positions.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		internal Collision(GameObject other) { gameObject = other; }
	}

	public class GUITexture : Component {
		public Color color = Color.white;
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors[propertyName]; }
	}

	public class Texture {
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture {
		readonly int width;
		readonly Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

		// Unity uploads the pixels to the graphics card here; there is none.
		public void Apply() { }
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI is handling.
	public class Event {
		public static Event current { get; internal set; }
		public EventType type { get; private set; }

		internal Event(EventType type) { this.type = type; }
	}

	public static class GUI {
		public static Color color;

		// Drawing is not rebuilt.
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
