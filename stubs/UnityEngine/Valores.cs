// Stand-in for the Unity engine, which can't run here: values, input, time and the other static services.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		internal Vector3 Mas (Vector3 b) {
			return new Vector3 (x + b.x, y + b.y, z + b.z);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		internal static readonly Quaternion identity = new Quaternion { w = 1 };

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			float s = (float)Math.Sin (angle * Math.PI / 360);
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos (angle * Math.PI / 360) };
		}

		internal Quaternion Por (Quaternion b) {
			return new Quaternion {
				w = w * b.w - x * b.x - y * b.y - z * b.z,
				x = w * b.x + x * b.w + y * b.z - z * b.y,
				y = w * b.y - x * b.z + y * b.w + z * b.x,
				z = w * b.z + x * b.y - y * b.x + z * b.w
			};
		}

		// Rotates v: v + w t + u x t, with u the vector part and t = 2 u x v.
		internal Vector3 Girar (Vector3 v) {
			Vector3 t = new Vector3 (y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x) * 2;
			return v.Mas (t * w).Mas (new Vector3 (y * t.z - z * t.y, z * t.x - x * t.z, x * t.y - y * t.x));
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D, U, H, J, K }

	// The keys held in the frame, as the host reads them.
	public static class Input {
		public static bool GetKey (KeyCode key) {
			return GetKey (key.ToString ());
		}

		public static bool GetKey (string name) {
			return Motor.teclas.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKey (key) && !Motor.teclasAntes.Contains (key.ToString ());
		}
	}

	public static class Time {
		/// <summary>
		/// Time moves exactly 0.02 s per frame here, whatever time really passes, unlike Unity's
		/// clock.
		/// </summary>
		public static float time { get { return Motor.frames * Motor.paso; } }
	}

	public static class Random {
		static System.Random generador = new System.Random ();

		public static int Range (int min, int max) {
			return generador.Next (min, max);
		}

		/// <summary>
		/// Never returns max here, while Unity's float Range can.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)generador.NextDouble () * (max - min);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Sign (float f) {
			return f >= 0 ? 1 : -1;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> enteros = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			enteros [key] = value;
		}

		public static int GetInt (string key) {
			int valor;
			return enteros.TryGetValue (key, out valor) ? valor : 0;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class SerializeField : Attribute {
	}

	public static class Application {
		public static int loadedLevel { get { return Motor.escena; } }

		public static void Quit () {
			Motor.salir = true;
		}

		public static void LoadLevel (int index) {
			Motor.escenaPedida = index;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			// An unknown name gives -1, which also cancels a load already asked for, and nothing
			// is reported; Unity logs an error for a scene not in the build.
			Motor.escenaPedida = Array.IndexOf (Motor.escenas, sceneName);
		}
	}
}
