// Stand-in for the Unity engine: objects, components, the frame loop, coroutines and levels.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Object (string name) {
		public string name = name;
	}

	public class GameObject : Object {
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;
		public GameObject gameObject { get { return this; } }

		public GameObject (string name) : base(name) {
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		/// <summary>
		/// A message nobody handles is silently ignored here, whereas Unity's default SendMessage
		/// logs an error.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (var b in components.OfType<MonoBehaviour>()) b.Message(methodName);
		}
		public static GameObject Find (string name) {
			// Matches the exact name only, unlike Unity, which also accepts a slash-separated
			// path.
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Same as position here since nothing has a parent; in Unity localPosition is relative to
		/// the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal object Message (string name) {
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
			return GetType().GetMethod(name, flags)?.Invoke(this, null);
		}
		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine((IEnumerator)Message(methodName));
		}
	}

	public class WaitForSeconds (float seconds) {
		public float seconds = seconds;
	}

	public class Coroutine {
		internal IEnumerator routine;
		object wait;
		float until;
		int frame;
		public bool done;

		internal void Step () {
			if (!routine.MoveNext()) {
				done = true;
				Engine.coroutines.Remove(this);
				return;
			}
			wait = routine.Current;
			frame = Engine.frameCount;
			if (wait is WaitForSeconds w) until = Time.time + w.seconds;
		}
		internal bool Ready () {
			if (wait is Coroutine c) return c.done;
			if (wait is WaitForSeconds) return Time.time >= until;
			return Engine.frameCount > frame;
		}
	}

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		public static int frameCount;

		static List<MonoBehaviour> Behaviours () {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
		public static void Frame () {
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				if (b.Message("Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (var b in Behaviours()) b.Message("Update");
			foreach (var c in coroutines.ToList()) if (c.Ready()) c.Step();
			GUI.drawn.Clear();
			foreach (var b in Behaviours()) b.Message("OnGUI");
			Application.EndFrame();
		}
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame();
		}
	}

	public static class Application {
		public static (string name, Action build)[] levels;
		public static int loadedLevel = -1;
		public static bool quit;
		static int next = -1;

		public static void LoadLevel (int index) {
			next = index;
		}
		public static void LoadLevel (string name) {
			LoadLevel(Array.FindIndex(levels, l => l.name == name));
		}
		public static void Quit () {
			quit = true;
			Console.WriteLine("quit");
		}
		public static void OpenURL (string url) {
			Console.WriteLine("open " + url);
		}
		internal static void EndFrame () {
			if (next < 0) return;
			loadedLevel = next;
			next = -1;
			Engine.objects.Clear();
			Engine.coroutines.Clear();
			Console.WriteLine("loaded level " + loadedLevel + " " + levels[loadedLevel].name);
			levels[loadedLevel].build();
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed here, unlike Unity, where deltaTime varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time;
	}
}
