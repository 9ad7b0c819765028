// Stand-in for the Unity engine, which can't run here: the frame loop, plain physics and scene loading,
// driven by the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal static class Motor {
		internal const float paso = 0.02f;
		internal static int frames;
		internal static List<GameObject> vivos = new List<GameObject> ();
		internal static List<Object> porDestruir = new List<Object> ();
		internal static HashSet<string> teclas = new HashSet<string> (), teclasAntes = new HashSet<string> ();
		internal static string[] escenas;
		internal static Action<int> construir;
		internal static int escena = -1, escenaPedida = -1;
		internal static bool salir;

		internal class Corrutina {
			internal MonoBehaviour dueño;
			internal IEnumerator rutina;
			internal float hasta;
		}

		static List<Corrutina> corrutinas = new List<Corrutina> ();
		static HashSet<(GameObject, GameObject)> contactos = new HashSet<(GameObject, GameObject)> ();
		static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo> ();

		internal static GameObject Plantilla (string nombre) {
			return new GameObject (nombre, false);
		}

		internal static void Registrar (GameObject go) {
			go.vivo = true;
			vivos.Add (go);
			foreach (Component c in go.componentes.ToArray ()) {
				Llamar (c, "Awake");
			}
		}

		// Calls a script's message by name, private methods included, as Unity does.
		internal static void Llamar (Component c, string mensaje, params object[] args) {
			if (!(c is MonoBehaviour) || c.Muerto) {
				return;
			}
			var clave = (c.GetType (), mensaje);
			MethodInfo metodo;
			if (!metodos.TryGetValue (clave, out metodo)) {
				metodo = metodos [clave] = c.GetType ().GetMethod (mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (metodo != null) {
				metodo.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		static void Enviar (GameObject go, string mensaje, params object[] args) {
			foreach (Component c in go.componentes.ToArray ()) {
				Iniciar (c);
				Llamar (c, mensaje, args);
			}
		}

		static void Iniciar (Component c) {
			if (!c.iniciado) {
				c.iniciado = true;
				Llamar (c, "Start");
			}
		}

		// Runs a coroutine to its next yield and keeps it until the wait is over.
		internal static void Seguir (Corrutina c) {
			if (c.rutina.MoveNext ()) {
				WaitForSeconds espera = c.rutina.Current as WaitForSeconds;
				c.hasta = Time.time + (espera == null ? 0 : espera.seconds);
				corrutinas.Add (c);
			}
		}

		internal static void Frame (params string[] teclasDelFrame) {
			frames++;
			teclasAntes = teclas;
			teclas = new HashSet<string> (teclasDelFrame);
			foreach (GameObject go in vivos.ToArray ()) {
				Array.ForEach (go.componentes.ToArray (), Iniciar);
			}
			Fisica ();
			foreach (GameObject go in vivos.ToArray ()) {
				Enviar (go, "Update");
			}
			foreach (Corrutina c in corrutinas.ToArray ()) {
				if (c.dueño.Muerto) {
					corrutinas.Remove (c);
				} else if (Time.time >= c.hasta) {
					corrutinas.Remove (c);
					Seguir (c);
				}
			}
			foreach (Object o in porDestruir) {
				o.destruido = true;
			}
			porDestruir.Clear ();
			vivos.RemoveAll (go => go.destruido);
			if (escenaPedida >= 0) {
				Cargar (escenaPedida);
			}
		}

		// Bodies move by their velocity; a solid is a cube of one unit that a body coming down over it
		// rests on, and the first frame of a touch sends OnCollisionEnter to both.
		static void Fisica () {
			List<GameObject> solidos = vivos.FindAll (go => go.GetComponent<BoxCollider> () != null);
			foreach (GameObject cuerpo in vivos.ToArray ()) {
				Rigidbody rb = cuerpo.GetComponent<Rigidbody> ();
				if (rb == null) {
					continue;
				}
				Transform t = cuerpo.transform;
				float antes = t.position.y;
				t.position = t.position.Mas (rb.velocity * paso);
				foreach (GameObject solido in solidos) {
					Vector3 c = solido.transform.position;
					bool encima = Mathf.Abs (t.position.x - c.x) < 0.5f && Mathf.Abs (t.position.z - c.z) < 0.5f;
					if (encima && antes >= c.y + 1 && t.position.y < c.y + 1) {
						t.position.y = c.y + 1;
						rb.velocity.y = Math.Max (rb.velocity.y, 0);
					}
					if (encima && Mathf.Abs (t.position.y - c.y) <= 1) {
						if (contactos.Add ((cuerpo, solido))) {
							float arriba = Mathf.Sign (t.position.y - c.y);
							Enviar (cuerpo, "OnCollisionEnter", new Collision (solido, new Vector3 (0, arriba, 0)));
							Enviar (solido, "OnCollisionEnter", new Collision (cuerpo, new Vector3 (0, -arriba, 0)));
						}
					} else {
						contactos.Remove ((cuerpo, solido));
					}
				}
			}
		}

		// Destroys every live object and has the host build the scene with that build index.
		internal static void Cargar (int indice) {
			vivos.ForEach (go => go.destruido = true);
			vivos.Clear ();
			corrutinas.Clear ();
			contactos.Clear ();
			escena = indice;
			escenaPedida = -1;
			Console.WriteLine ("Escena: " + escenas [indice]);
			construir (indice);
		}
	}
}
