// Stand-in for the Unity 4 engine, not the engine: the objects, components and vectors that the
// scripts in src/ call, in their Unity 4 names. Members marked "host side" are not called by src/;
// the example program uses them to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		// The active level's objects, in the order they were made; Application.LoadLevel empties it.
		internal static List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; }   // host side

		// Host side: makes an active object in the loaded level.
		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		// Host side.
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T found) return found;
			return null;
		}

		public void SetActive(bool value) { activeSelf = value; }

		public static GameObject Find(string name) {
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken, started;
		// Running coroutines, each with the game time left before it resumes.
		readonly Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

		/// <summary>Runs the named method with the value as a coroutine, up to its first yield.</summary>
		public void StartCoroutine(string methodName, object value) {
			Resume((IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, new[] { value }));
		}

		void Resume(IEnumerator routine) {
			routines.Remove(routine);
			if (routine.MoveNext()) routines[routine] = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
		}

		// Once a frame, after Update: resumes the coroutines whose wait is over.
		internal void StepCoroutines() {
			foreach (IEnumerator routine in new List<IEnumerator>(routines.Keys)) {
				routines[routine] -= Time.deltaTime;
				if (routines[routine] <= 0) Resume(routine);
			}
		}

		// Calls the script's message method of that name, if it has one.
		internal void Send(string message, params object[] args) {
			MethodInfo method = GetType().GetMethod(message, Methods);
			if (method != null) method.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt(Vector3 worldPosition) {
			float d = Vector3.Distance(position, worldPosition);
			if (d > 0) forward = new Vector3((worldPosition.x - position.x) / d, (worldPosition.y - position.y) / d, (worldPosition.z - position.z) / d);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		/// <summary>Moves at most maxDistanceDelta toward target, never past it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance(current, target);
			if (d <= maxDistanceDelta) return target;
			float f = maxDistanceDelta / d;
			return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class AudioSource : Behaviour { }

	public class Animation : Behaviour {
		string playing;
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }   // host side
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public float fillAmount = 1;
	}
}
