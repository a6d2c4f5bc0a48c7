// Stand-in for Unity: objects, components and scripts, written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		// Removes a GameObject at once: Find no longer sees it and it gets no further messages.
		public static void Destroy(Object obj) {
			GameObject target = (GameObject)obj;
			target.destroyed = true;
			Engine.objects.Remove(target);
		}

		// Given a component, keeps its GameObject through Application.LoadLevel.
		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		// Scripts get Awake as they are added.
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) Engine.Send((MonoBehaviour)component, "Awake");
			return component;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// Position and a real rotation, kept as the three local axes.
	public class Transform : Component {
		public Vector3 position;
		Vector3 right = new Vector3(1, 0, 0), localUp = new Vector3(0, 1, 0), ahead = new Vector3(0, 0, 1);

		public Vector3 forward { get { return ahead; } }
		public Vector3 up { get { return localUp; } }

		// Turns forward toward the point, keeping the world's up above.
		public void LookAt(Vector3 worldPosition) {
			ahead = (worldPosition - position).normalized;
			right = Vector3.Cross(new Vector3(0, 1, 0), ahead).normalized;
			localUp = Vector3.Cross(ahead, right);
		}

		// Degrees about the local axes, z, then x, then y, as Unity does; the same as turning about
		// the local y, then the new local x, then the new local z.
		public void Rotate(Vector3 eulerAngles) {
			Turn(ref right, ref ahead, localUp, eulerAngles.y);
			Turn(ref localUp, ref ahead, right, eulerAngles.x);
			Turn(ref right, ref localUp, ahead, eulerAngles.z);
		}

		static void Turn(ref Vector3 a, ref Vector3 b, Vector3 axis, float degrees) {
			float angle = degrees * (float)Math.PI / 180;
			a = a * Mathf.Cos(angle) + Vector3.Cross(axis, a) * Mathf.Sin(angle);
			b = b * Mathf.Cos(angle) + Vector3.Cross(axis, b) * Mathf.Sin(angle);
		}
	}
}
