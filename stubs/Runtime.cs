// Stands in for the Unity engine's services: time, application, saved settings, input, screen,
// log, physics and audio. There is no renderer, window or sound device here.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		// The frame's step times timeScale.
		public static float deltaTime, timeScale = 1;
	}

	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel;
		public static int targetFrameRate;
		// False once Quit is called: the host's loop ends.
		public static bool isPlaying = true;

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			Pending (SceneManager.IndexOf (name), name);
		}

		public static void LoadLevel (int index) {
			Pending (index, index.ToString ());
		}

		static void Pending (int index, string name) {
			if (index < 0) {
				Debug.Log ("Level " + name + " is not in the build");
			} else {
				SceneManager.pending = index;
			}
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			isPlaying = false;
		}
	}

	// Kept in memory; a key never set reads 0.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static float GetFloat (string key) {
			return prefs.TryGetValue (key, out object v) && v is float f ? f : 0;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static void SetFloat (string key, float value) {
			prefs [key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// What the host sets for the next frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}

		// On a phone the mouse axes follow a dragged finger.
		public static float GetAxis (string axisName) {
			Vector2 drag = touches.Length > 0 ? touches [0].deltaPosition : Vector2.zero;
			return axisName == "Mouse X" ? drag.x : axisName == "Mouse Y" ? drag.y : 0;
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color) {
		}
	}

	// Draws nothing: there is no renderer.
	public static class Gizmos {
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius) {
		}
	}

	// A sphere around its object's position.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider that the ray enters ahead of its origin.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			System.Numerics.Vector3 d = System.Numerics.Vector3.Normalize (direction);
			float nearest = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				System.Numerics.Vector3 to = c.transform.position - origin;
				float along = System.Numerics.Vector3.Dot (to, d);
				float aside = to.LengthSquared () - along * along;
				if (aside > c.radius * c.radius) {
					continue;
				}
				float entry = along - (float)Math.Sqrt (c.radius * c.radius - aside);
				if (entry >= 0 && entry < nearest) {
					nearest = entry;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object {
	}

	// Plays nothing: there is no sound device. A disabled source is silent.
	public class AudioSource : Behaviour {
		bool playing;

		public bool isPlaying { get { return playing && enabled; } }

		public void Play () {
			playing = true;
		}

		public void Pause () {
			playing = false;
		}

		public void Stop () {
			playing = false;
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine (gameObject.name + " plays " + clip.name);
		}
	}
}
