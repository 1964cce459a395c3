// Stand-in for the Unity engine: only the members that the game's scripts and the console host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = MathF.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta) return target;
			float step = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
	}

	public class GameObject {
		public string name, tag;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, string tag, GameObject parent) {
			this.name = name;
			this.tag = tag;
			transform = AddComponent<Transform> ();
			if (parent != null) {
				transform.parent = parent.transform;
				parent.transform.children.Add (transform);
			}
			SceneManager.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A method that no component has is skipped silently here, where Unity by default logs an
		/// error. An exception thrown by a receiver is printed rather than passed on.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ()) SceneManager.Call (component, methodName, value);
		}

		/// <summary>
		/// Here any tag, defined or not, gives null when no active object carries it. Unity throws
		/// for a tag missing from its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return SceneManager.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) {
			return children[index];
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			SceneManager.invokes.Add ((this, methodName, SceneManager.time + time));
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which keeps them between runs.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public class AudioListener {
		public static bool pause;
	}

	public static class Application {
		public static int loadedLevel {
			get { return SceneManager.loaded; }
		}

		public static void LoadLevel (int index) {
			SceneManager.pending = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Array.IndexOf (SceneManager.scenes, name));
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () {
			Environment.Exit (0);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, int> parameters = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			parameters[name] = value;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : Component {
		public float value;
	}

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string[] scenes;
		public static Action<string> sceneLoaded;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static double time;
		internal static int loaded, pending = -1;

		public static void LoadScene (int index) {
			objects.Clear ();
			invokes.Clear ();
			loaded = index;
			pending = -1;
			sceneLoaded (scenes[index]);
		}

		/// <summary>
		/// Only Start and Update are called here, while Unity also calls Awake, OnEnable,
		/// FixedUpdate and LateUpdate.
		/// </summary>
		public static void RunFrame (float length) {
			Time.deltaTime = length * Time.timeScale;
			foreach (GameObject o in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!behaviour.enabled || !o.activeInHierarchy) continue;
					if (!behaviour.started) {
						behaviour.started = true;
						Call (behaviour, "Start", null);
					}
					Call (behaviour, "Update", null);
				}
			}
			time += Time.deltaTime;
			foreach (var invoke in invokes.Where (i => i.due <= time).ToArray ()) {
				invokes.Remove (invoke);
				Call (invoke.behaviour, invoke.method, null);
			}
			if (pending >= 0) LoadScene (pending);
		}

		internal static void Call (object target, string methodName, object value) {
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try {
				method?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
	}
}
