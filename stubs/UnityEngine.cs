// A stand-in for the Unity engine, not Unity itself: only the members this project's scripts
// call, doing their work on plain boxes. It draws nothing and has no real physics; Engine.cs
// holds the frame step that the host calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661 // Equals and GetHashCode stay by reference, as in Unity
namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				Engine.objects.Remove (gameObject);
			}
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (routine);
		}

		// Stops only that very enumerator; a fresh one stops nothing.
		public void StopCoroutine (IEnumerator routine) {
			Engine.StopCoroutine (routine);
		}
	}

	public class Camera : Behaviour {
		public static Camera main => Engine.objects
			.Where (o => o.activeSelf && o.tag == "MainCamera")
			.Select (o => o.GetComponent<Camera> ())
			.FirstOrDefault (c => c != null && c.enabled);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		internal Vector2? target;

		// Taken by the next frame's physics step instead of the velocity.
		public void MovePosition (Vector2 position) {
			target = position;
		}
	}

	// Every collider is the box of its transform: centred on position, sized by localScale.
	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
	}

	public class EdgeCollider2D : Collider2D {
	}

	public class Renderer : Component {
		public Bounds bounds => new Bounds { extents = transform.localScale * 0.5f };
	}

	public class SpriteRenderer : Renderer {
		public int sortingOrder;
	}

	public struct Bounds {
		public Vector3 extents;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = b - a;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public enum KeyCode {
		Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) => held.Contains (key);

		// True only in the first frame the key is held.
		public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !heldBefore.Contains (key);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Quit and LoadLevel only record what was asked; the host reads it and ends the play.
	public static class Application {
		public static bool quitCalled { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void Quit () {
			quitCalled = true;
		}

		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = string.Empty;
	}
}
