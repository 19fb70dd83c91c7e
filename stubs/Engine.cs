// Part of the stand-in for the Unity engine, and not a Unity member: what the host calls to start a
// new empty scene and to play it one frame at a time. Trigger messages come from overlapping
// boxes only; nothing collides, falls or is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static double time;
		static int frame;

		class Routine {
			public IEnumerator body;
			public double until;
			public int frame;
		}

		public static void NewScene () {
			objects.Clear ();
			routines.Clear ();
			contacts.Clear ();
			time = 0;
			frame = 0;
			Input.held = new HashSet<KeyCode> ();
			Application.quitCalled = false;
			Application.loadedLevelName = null;
		}

		public static void Frame (float deltaTime, IEnumerable<KeyCode> keys) {
			frame++;
			Time.deltaTime = deltaTime;
			//Keys held this frame
			Input.heldBefore = Input.held;
			Input.held = new HashSet<KeyCode> (keys);
			//Start, once, before a behaviour's first Update
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Send (behaviour, "Start");
			}
			//Bodies go to the spot MovePosition asked for, else by their velocity
			foreach (GameObject o in objects.Where (o => o.activeSelf)) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D> ();
				if (body != null) {
					Vector3 position = o.transform.position;
					o.transform.position = body.target is Vector2 target ? new Vector3 (target.x, target.y, position.z) : position + body.velocity * deltaTime;
					body.target = null;
				}
			}
			Triggers ();
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started)) {
				Send (behaviour, "Update");
			}
			//Coroutines that waited for this frame, or whose seconds have run out
			foreach (Routine routine in routines.ToArray ()) {
				if (routines.Contains (routine) && routine.frame < frame && time >= routine.until) {
					Step (routine);
				}
			}
			time += deltaTime;
		}

		// Runs the coroutine at once up to its first yield.
		internal static void StartCoroutine (IEnumerator body) {
			Routine routine = new Routine { body = body };
			routines.Add (routine);
			Step (routine);
		}

		internal static void StopCoroutine (IEnumerator body) {
			routines.RemoveAll (r => r.body == body);
		}

		static void Step (Routine routine) {
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			routine.frame = frame;
			routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		// Enabled behaviours of live, active objects, checked as each is reached.
		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (GameObject o in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!o.destroyed && o.activeSelf && behaviour.enabled) {
						yield return behaviour;
					}
				}
			}
		}

		static void Triggers () {
			List<Collider2D> colliders = objects.Where (o => o.activeSelf)
				.Select (o => o.GetComponent<Collider2D> ())
				.Where (c => c != null && c.enabled).ToList ();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody2D> () != null || b.GetComponent<Rigidbody2D> () != null) && Overlap (a.transform, b.transform)) {
						touching.Add ((a, b));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in contacts.Where (pair => !touching.Contains (pair))) {
				Message ("OnTriggerExit2D", a, b);
			}
			foreach ((Collider2D a, Collider2D b) in touching) {
				Message (contacts.Contains ((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", a, b);
			}
			contacts = touching;
		}

		static bool Overlap (Transform a, Transform b) {
			return System.Math.Abs (a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
				&& System.Math.Abs (a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y;
		}

		static void Message (string method, Collider2D a, Collider2D b) {
			foreach ((Collider2D to, Collider2D other) in new[] { (a, b), (b, a) }) {
				foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!to.gameObject.destroyed && to.gameObject.activeSelf) {
						Send (behaviour, method, other);
					}
				}
			}
		}

		// Messages are found by name, private methods included.
		static void Send (MonoBehaviour behaviour, string method, params object[] args) {
			MethodInfo m = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}
}
