// Stands in for the Unity engine, a host that is not rebuilt here: the objects, components and
// messages that the game's scripts call, and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		// Makes an active copy of the object alone: named NAME(Clone), with its tag, at the place given.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object o) {
			if (o is GameObject g) {
				g.Remove ();
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
			SceneManager.Prune ();
		}

		// The components of type T on active objects, in the order the objects were made.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			if (value) {
				Awaken ();
			} else {
				SceneManager.Prune ();
			}
		}

		public void SetActiveRecursively (bool value) {
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.SetActiveRecursively (value);
			}
			SetActive (value);
		}

		// Awake, once, for each behaviour here and below that is active, when no scene is being built.
		internal void Awaken () {
			if (SceneManager.building || !activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.awake) {
					b.awake = true;
					SceneManager.Call (b, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Awaken ();
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Awaken ();
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method, private too, on each behaviour of the object; one that returns
		// IEnumerator runs as a coroutine.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				received |= SceneManager.Call (b, methodName, value);
			}
			if (!received) {
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}

		internal void Remove () {
			destroyed = true;
			all.Remove (this);
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Remove ();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		// Runs the routine up to its first yield now, and on from there in later frames.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			SceneManager.coroutines.Add (c);
			SceneManager.Advance (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine ((IEnumerator)SceneManager.Method (this, methodName).Invoke (this, null));
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	// Waits in scaled time, so a time scale of 0 holds it.
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Keeps the world position and rotation, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Moves along the object's own axes.
		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3 (x, y, z);
		}

		public void LookAt (Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation (target.position - position, worldUp);
		}

		public Transform GetChild (int index) {
			return children [index];
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {
		}
	}
}
