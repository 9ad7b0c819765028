// Stand-in for the Unity engine, which can't run here: objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661
namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destruido;

		internal virtual bool Muerto { get { return destruido; } }

		static bool Nulo (Object o) {
			return (object)o == null || o.Muerto;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			return Nulo (a) || Nulo (b) ? Nulo (a) && Nulo (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Only a GameObject original works here: for a component the cast gives null and the call
		/// throws, while Unity copies the component's object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			Transform t = (original as GameObject).transform;
			return (T)Instantiate (original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject copia = new GameObject (o.name, false);
			copia.tag = o.tag;
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (Component c in o.componentes) {
				if (!(c is Transform)) {
					copia.Agregar (c.Copia ());
				}
			}
			Motor.Registrar (copia);
			return copia;
		}

		// Takes the object out at the end of the frame.
		public static void Destroy (Object obj) {
			Motor.porDestruir.Add (obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> componentes = new List<Component> ();
		internal bool vivo;

		public GameObject (string name) : this (name, true) {
		}

		// A GameObject that is not live is a prefab: a template that gets no messages.
		internal GameObject (string name, bool vivo) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (vivo) {
				Motor.Registrar (this);
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Agregar (new T ());
		}

		internal Component Agregar (Component c) {
			c.gameObject = this;
			componentes.Add (c);
			if (vivo) {
				Motor.Llamar (c, "Awake");
			}
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in componentes) {
				if (c is T encontrado) {
					return encontrado;
				}
			}
			return default (T);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool iniciado;

		internal override bool Muerto { get { return destruido || gameObject.destruido; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type) {
			return gameObject.componentes.Find (type.IsInstanceOfType);
		}

		// Instantiate copies each component with its field values.
		internal Component Copia () {
			Component c = (Component)MemberwiseClone ();
			c.iniciado = false;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate (Vector3 translation) {
			position = position.Mas (rotation.Girar (translation));
		}

		public void Rotate (Vector3 axis, float angle) {
			rotation = rotation.Por (Quaternion.AngleAxis (angle, axis));
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Motor.Seguir (new Motor.Corrutina { dueño = this, rutina = routine });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}
}
