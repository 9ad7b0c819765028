// Stand-in for the Unity engine, which can't run here: the built-in components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	// Makes its object a solid cube of one unit for the stand-in's physics.
	public class BoxCollider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		// Mass 1: the force changes the velocity over one step.
		public void AddForce (Vector3 force) {
			velocity = velocity.Mas (force * Motor.paso);
		}
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;

		internal Collision (GameObject otro, Vector3 normal) {
			gameObject = otro;
			contacts = new[] { new ContactPoint { normal = normal } };
		}
	}

	public class AudioClip : Object {
		internal float length;

		internal AudioClip (string nombre, float duracion) {
			name = nombre;
			length = duracion;
		}
	}

	// Stands in for the sound device: plays nothing, prints the clip's name and stays busy for its length.
	public class AudioSource : Component {
		public AudioClip clip;
		float hasta;

		public bool isPlaying { get { return Time.time < hasta; } }

		public void Play () {
			Console.WriteLine (clip.name);
			hasta = Time.time + clip.length;
		}
	}

	public class Animator : Component {
		internal Dictionary<string, int> enteros = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			enteros [name] = value;
		}
	}

	// A perspective camera, 60 degrees high, on a 1280 by 720 screen.
	public class Camera : Component {
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				GameObject go = Motor.vivos.Find (o => o.tag == "MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float alto = position.z * (float)Math.Tan (Math.PI / 6), ancho = alto * 1280 / 720;
			Vector3 local = new Vector3 ((position.x / 640 - 1) * ancho, (position.y / 360 - 1) * alto, position.z);
			return transform.position.Mas (transform.rotation.Girar (local));
		}
	}
}
