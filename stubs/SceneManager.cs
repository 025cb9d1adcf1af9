// Stands in for the Unity engine's frame loop and scene loading: a host registers a builder for
// each scene in the build order and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		internal static bool building;
		internal static int pending = -1;
		static int frame;
		static double clock;
		public static float frameTime = 1f / 60;

		// The next build index; its builder makes the scene's objects in code.
		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		internal static int IndexOf (string name) {
			return scenes.FindIndex (s => s.Key == name);
		}

		// One frame: Start, Update, coroutines, triggers, then a level load asked for during it.
		public static void RunFrame () {
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			MonoBehaviour[] live = StartAll ();
			foreach (MonoBehaviour b in live) {
				if (b.started && Live (b)) {
					Call (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (coroutines.Contains (c) && frame > c.frame && clock >= c.resumeAt - 1e-6) {
					Advance (c);
				}
			}
			Triggers ();
			Input.touches = new Touch[0];
			Input.keysDown.Clear ();
			if (pending >= 0) {
				Load (pending);
			}
		}

		static bool Live (MonoBehaviour b) {
			return b.awake && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static MonoBehaviour[] StartAll () {
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour> ().Where (Live).ToArray ();
			foreach (MonoBehaviour b in live) {
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			return live;
		}

		// Each new overlap of two colliders, one of them a trigger, goes to both objects.
		static void Triggers () {
			Collider[] all = Object.FindObjectsOfType<Collider> ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all [i], b = all [j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius) {
						now.Add ((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Except (touching).ToArray ()) {
				foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) }) {
					foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
						Call (m, "OnTriggerEnter", other);
					}
				}
			}
			touching = now;
		}

		// The scene's objects go, the new scene is built, then wakes and starts.
		static void Load (int index) {
			pending = -1;
			foreach (GameObject g in GameObject.all.ToArray ()) {
				g.Remove ();
			}
			coroutines.Clear ();
			touching.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].Key;
			building = true;
			scenes [index].Value ();
			building = false;
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (g.transform.parent == null) {
					g.Awaken ();
				}
			}
			StartAll ();
		}

		// A coroutine ends with its behaviour, or when its object is inactive.
		internal static void Prune () {
			coroutines.RemoveAll (c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
		}

		internal static void Advance (Coroutine c) {
			bool more = false;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Report (e);
			}
			if (!more) {
				coroutines.Remove (c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = frame;
			c.resumeAt = clock + (wait != null ? wait.seconds : 0);
		}

		internal static MethodInfo Method (MonoBehaviour b, string name) {
			return b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Calls the named method if the behaviour has it; an exception is printed and play goes on.
		internal static bool Call (MonoBehaviour b, string name, object value = null) {
			MethodInfo m = Method (b, name);
			if (m == null) {
				return false;
			}
			try {
				ParameterInfo[] p = m.GetParameters ();
				object[] args = p.Length == 0 ? null : new[] { value is IConvertible ? Convert.ChangeType (value, p [0].ParameterType) : value };
				if (m.Invoke (b, args) is IEnumerator routine) {
					b.StartCoroutine (routine);
				}
			} catch (Exception e) {
				Report (e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		static void Report (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}
}
