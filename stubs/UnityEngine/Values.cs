// Stand-in for the Unity engine: values, assets, screen, random numbers and the log.
namespace UnityEngine {
	public struct Vector2 (float x, float y) {
		public float x = x, y = y;

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 (float x, float y, float z) {
		public float x = x, y = y, z = z;

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Rect (float x, float y, float width, float height) {
		public float x = x, y = y, width = width, height = height;

		public override string ToString () { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
	}

	public struct Color (float r, float g, float b, float a) {
		public float r = r, g = g, b = b, a = a;
	}

	public class Texture2D (string name) : Object(name) {}
	public class Sprite (string name) : Object(name) {}
	public class AudioClip (string name) : Object(name) {}
	public class ExecuteInEditMode : Attribute {}

	public static class Screen {
		/// <summary>
		/// Fixed at 480 by 800 pixels here, while Unity reports the real screen size.
		/// </summary>
		public static int width = 480, height = 800;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}
}
