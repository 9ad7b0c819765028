using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the scripts: builds the three scenes in code and plays them a frame per
/// line of standard input.
/// </summary>
public static class Anfitrion {

	static readonly string[] escenas = { "Menu", "SeleccionDeReglas", "Scene1" };

	// The buttons of the scene on screen, by name.
	static Dictionary<string, Action> botones = new Dictionary<string, Action> ();

	static void Main () {
		// Modulos.txt is read from the working directory.
		Directory.SetCurrentDirectory (AppContext.BaseDirectory);
		Cargar (0);
		string linea;
		while (!Motor.salir && (linea = Console.ReadLine ()) != null) {
			Jugar (linea);
		}
		if (!Motor.salir) {
			// The renderer's stand-in: every live object with its place.
			foreach (GameObject go in Motor.vivos) {
				Console.WriteLine (go.name + " " + go.transform.position + " " + go.transform.rotation);
			}
		}
	}

	public static void Cargar (int escena) {
		Motor.escenas = escenas;
		Motor.construir = Construir;
		Motor.Cargar (escena);
	}

	/// <summary>
	/// "click NAME" clicks a button in one frame; otherwise the keys held, then an optional count of
	/// frames. A space in a key's name is written as _.
	/// </summary>
	public static void Jugar (string linea) {
		List<string> partes = new List<string> (linea.Split (' ', StringSplitOptions.RemoveEmptyEntries));
		if (partes.Count == 2 && partes [0] == "click") {
			Action boton;
			if (botones.TryGetValue (partes [1], out boton)) {
				boton ();
			} else {
				Console.Error.WriteLine ("No button " + partes [1]);
			}
			Motor.Frame ();
			return;
		}
		int veces = 1;
		if (partes.Count > 0 && int.TryParse (partes [partes.Count - 1], out veces)) {
			partes.RemoveAt (partes.Count - 1);
		} else {
			veces = 1;
		}
		string[] teclas = partes.ConvertAll (p => p.Replace ('_', ' ')).ToArray ();
		for (int i = 0; i < veces && !Motor.salir; i++) {
			Motor.Frame (teclas);
		}
	}

	static void Construir (int escena) {
		botones.Clear ();
		if (escena == 0) {
			Botones menu = new GameObject ("Menu").AddComponent<Botones> ();
			botones ["Play"] = menu.botonPlay;
			botones ["Salir"] = menu.botonSalir;
		} else if (escena == 1) {
			new GameObject ("RecolectorDeReglas").AddComponent<RecolectorDeReglas> ();
			for (int i = 1; i <= 16; i++) {
				BotonesDeReglas boton = new GameObject ("Regla" + i).AddComponent<BotonesDeReglas> ();
				boton.parame = i;
				botones ["Regla" + i] = boton.AccionDeBoton;
			}
		} else {
			Carrera ();
		}
	}

	static void Carrera () {
		AudioManager audio = new GameObject ("AudioManager").AddComponent<AudioManager> ();
		// The clip list as the inspector fills it: a blank clip for each sound, with its length.
		float[] duraciones = { 0.2f, 1, 2, 1.5f };
		List<AudioClip> clips = new List<AudioClip> ();
		foreach (AudioManager.TiposAudio tipo in Enum.GetValues (typeof (AudioManager.TiposAudio))) {
			clips.Add (new AudioClip (tipo.ToString (), duraciones [(int)tipo]));
		}
		typeof (AudioManager).GetField ("_listaDeAudioClips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (audio, clips);
		new GameObject ("getVariablesScript").AddComponent<getVariablesScript> ();

		GameObject camara = new GameObject ("Main Camera");
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3 (4.5f, 6, -8);
		camara.AddComponent<Camera> ();
		camara.AddComponent<MoveCamera> ().spd = 0.1f;

		GameObject pista = new GameObject ("Pista");
		pista.AddComponent<lectorDeArchivos> ();
		Grid grid = pista.AddComponent<Grid> ();
		grid.size = 1;
		grid.lenght = 260;
		grid.casillas = new GameObject[5];
		grid.casillas [0] = Solido ("Casilla");
		for (int i = 1; i < 5; i++) {
			grid.casillas [i] = Solido ("CasillaEspecial" + i);
			grid.casillas [i].AddComponent<CambiarCasilla> ();
		}
		// Rules 1 to 4: a bumper, a turning block and two platforms.
		grid.reglas = new GameObject[4];
		grid.reglas [0] = Solido ("Rebote");
		grid.reglas [0].AddComponent<MyPhysicsCollision> ().force = 300;
		grid.reglas [1] = Solido ("Giro");
		grid.reglas [1].AddComponent<Rotate> ().spd = 2;
		for (int i = 2; i < 4; i++) {
			grid.reglas [i] = Solido ("Plataforma" + (i - 1));
			grid.reglas [i].AddComponent<Animator> ();
			grid.reglas [i].AddComponent<PlataformaManager> ().type = i - 1;
		}

		for (int id = 0; id < 4; id++) {
			Jugador (new GameObject ("Jugador" + id), id).transform.position = new Vector3 (4 + id % 2 * 5, 1, id / 2 * 2);
		}
		GameObject spawn = new GameObject ("Spawn");
		spawn.transform.position = new Vector3 (4, 5, 0);
		// The spawned balls take an id no player steers.
		spawn.AddComponent<Spawn> ().jugador = Jugador (Motor.Plantilla ("Jugador"), 4);
	}

	static GameObject Solido (string nombre) {
		GameObject go = Motor.Plantilla (nombre);
		go.AddComponent<BoxCollider> ();
		return go;
	}

	static GameObject Jugador (GameObject go, int id) {
		go.tag = "Player";
		go.AddComponent<Rigidbody> ();
		PlayerMovement movimiento = go.AddComponent<PlayerMovement> ();
		movimiento.id = id;
		movimiento.spd = 0.5f;
		movimiento.maxSpd = 8;
		movimiento.gravity = 0.5f;
		return go;
	}
}
