// Stand-in for the Unity engine: camera, animation, sound, particles, renderers, GUI, input and PlayerPrefs.
namespace UnityEngine {
	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>
		/// Unlike Unity, which gives the first enabled camera tagged MainCamera, this gives the
		/// camera of the first active object that has one, with no tag check.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float k = orthographicSize * 2 / Screen.height;
			return new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 p) {
			float k = Screen.height / (orthographicSize * 2);
			return new Vector3(p.x * k + Screen.width / 2f, p.y * k + Screen.height / 2f, p.z);
		}
	}

	public class AnimationState {
		public float time;
		public bool enabled;
	}

	public class Animation : MonoBehaviour {
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				// An unknown clip name creates a new state here, while Unity returns null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public void Play (string name) { this[name].enabled = true; }
		public void Stop (string name) { this[name].enabled = false; }
		void Update () {
			foreach (var s in states.Values.Where(s => s.enabled)) s.time += Time.deltaTime;
		}
	}

	public class Animator : Component {
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger (string name, int value) { integers[name] = value; }
		public int GetInteger (string name) { return integers.GetValueOrDefault(name); }
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip, float volumeScale) { Console.WriteLine("sound " + clip.name); }
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static List<(Texture2D texture, Rect rect, float alpha)> drawn = new List<(Texture2D, Rect, float)>();

		public static void DrawTexture (Rect position, Texture2D image) { drawn.Add((image, position, color.a)); }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown;

		/// <summary>
		/// Only button 0 can ever report down here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && buttonDown; }
	}

	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-stand-in", "prefs");

		static Dictionary<string, int> Load () {
			var prefs = new Dictionary<string, int>();
			if (File.Exists(path)) foreach (var line in File.ReadAllLines(path)) prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			return prefs;
		}
		public static int GetInt (string key) { return Load().GetValueOrDefault(key); }
		public static void SetInt (string key, int value) {
			var prefs = Load();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
