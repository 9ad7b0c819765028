/*
 * Drives the game through the host's own scene builders and frame loop, then checks the scripts by
 * the console output caught in a StringWriter, the objects in Motor.vivos and PlayerPrefs. Each
 * test loads a scene with Anfitrion.Cargar and steps frames with Anfitrion.Jugar, using the same
 * line syntax as standard input. The helpers build on these: Carrera keeps one player in a race,
 * Regla places a copy of a rule template, Tocar makes one touch on a solid, and Hasta runs frames
 * until a condition holds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scenes come from the host's own code; the stand-in's state is static, so the tests of this one
// class run one at a time.
public class JuegoTests {
	/// <summary>
	/// xUnit makes a new instance per test, so Contar only sees lines printed since this test
	/// began.
	/// </summary>
	StringWriter salida = new StringWriter ();

	public JuegoTests () {
		Console.SetOut (salida);
		// A test that clicked Salir leaves the static flag set, and Jugar would then run no frames
		// for a key line.
		Motor.salir = false;
	}

	static GameObject Objeto (string nombre) {
		return Motor.vivos.Find (go => go.name == nombre);
	}

	int Contar (string linea) {
		// Only whole lines equal to the text count, so "risas" does not match a line that merely
		// contains it.
		return salida.ToString ().Split (Environment.NewLine).Count (l => l == linea);
	}

	// Loads the race, takes out every player but the one named and lays the track.
	static GameObject Carrera (string jugador) {
		Anfitrion.Cargar (2);
		// With null every live player goes; the Spawn's template is not in vivos, so it stays.
		// Destroy only queues, and the Jugar below takes them out and runs the Start messages.
		Motor.vivos.FindAll (go => go.tag == "Player" && go.name != jugador).ForEach (Object.Destroy);
		Anfitrion.Jugar ("");
		return Objeto (jugador);
	}

	static GameObject Regla (int indice, Vector3 lugar) {
		// Instantiate registers the copy as live, so it gets Awake, physics and Update, unlike the
		// template.
		GameObject regla = Object.Instantiate (Objeto ("Pista").GetComponent<Grid> ().reglas [indice]);
		regla.transform.position = lugar;
		return regla;
	}

	// Sets the body on the cube for a frame, then lifts it away for another.
	static void Tocar (GameObject cuerpo, GameObject cubo) {
		// Zero velocity and a place one unit above the cube's centre leave the body at a height
		// gap of exactly 1, which Fisica counts as a touch; the far move on the next frame ends
		// the contact, so a later Tocar sends OnCollisionEnter again.
		cuerpo.GetComponent<Rigidbody> ().velocity = new Vector3 ();
		cuerpo.transform.position = cubo.transform.position.Mas (Vector3.up);
		Anfitrion.Jugar ("");
		cuerpo.transform.position = new Vector3 (50, 50, 50);
		Anfitrion.Jugar ("");
	}

	// Runs frames until the condition holds, 400 at most, and returns how many it ran.
	static int Hasta (Func<bool> condicion) {
		int cuadros = 0;
		// It returns 400 when the condition never held, which one test uses to show that something
		// did not happen.
		for (; cuadros < 400 && !condicion (); cuadros++) {
			Anfitrion.Jugar ("");
		}
		return cuadros;
	}

	[Fact]
	public void MenuPlayAbreLaSeleccionYSalirTermina () {
		Anfitrion.Cargar (0);
		Anfitrion.Jugar ("click Play");
		// The requested scene loads at the end of the same frame, so loadedLevel is already 1.
		Assert.Equal (1, Application.loadedLevel);
		Anfitrion.Cargar (0);
		Anfitrion.Jugar ("click Salir");
		Assert.True (Motor.salir);
	}

	[Fact]
	public void BotonDeReglaDiceQueSirve () {
		Anfitrion.Cargar (1);
		Anfitrion.Jugar ("click Regla7");
		Assert.Equal (1, Contar ("El 7 sirve"));
	}

	[Fact]
	public void CadaJugadorEligeUnaVezYConCuatroEmpiezaLaCarrera () {
		Anfitrion.Cargar (1);
		Anfitrion.Jugar ("D H DownArrow");
		Anfitrion.Jugar ("W U UpArrow");
		Assert.Equal (1, Application.loadedLevel);
		// The underscore turns into a space, so scripts see the key "joystick button 4".
		Anfitrion.Jugar ("joystick_button_4");
		Assert.Equal (new[] { 3, 2, 4, 1 }, new[] { "reglaA", "reglaB", "reglaC", "reglaD" }.Select (PlayerPrefs.GetInt));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LaCarreraImprimeLasReglasGuardadas () {
		PlayerPrefs.SetInt ("reglaA", 2);
		PlayerPrefs.SetInt ("reglaB", 3);
		PlayerPrefs.SetInt ("reglaC", 4);
		Carrera (null);
		Assert.Contains (string.Join (Environment.NewLine, "Escena: Scene1", 2, 3, 4), salida.ToString ());
	}

	[Fact]
	public void LaPistaSeArmaConLosPatronesDeModulos () {
		Carrera (null);
		string[] filas = File.ReadAllLines ("Modulos.txt");
		// Every five lines are joined into one string, so each pattern must be 25 characters long
		// to match a 5 by 5 block.
		var patrones = Enumerable.Range (0, filas.Length / 5).Select (n => string.Concat (filas.Skip (n * 5).Take (5)));
		var llenas = Motor.vivos.Where (go => go.GetComponent<BoxCollider> () != null)
			.Select (go => ((int)go.transform.position.x, (int)go.transform.position.z)).ToHashSet ();
		Grid grid = Objeto ("Pista").GetComponent<Grid> ();
		for (int z = 0; z < grid.lenght; z += 5) {
			for (int x = 0; x < 10; x += 5) {
				// k % 5 is the x offset and k / 5 the z offset, so k = 7 reads (x + 2, z + 1).
				string bloque = string.Concat (Enumerable.Range (0, 25).Select (k => llenas.Contains ((x + k % 5, z + k / 5)) ? '1' : '0'));
				Assert.Contains (bloque, patrones);
			}
		}
		int[] myreglas = { 4, 3, 1, 2 };
		foreach (CambiarCasilla especial in Motor.vivos.Select (go => go.GetComponent<CambiarCasilla> ()).Where (c => c != null)) {
			// The name's last digit N picks myreglas[N - 1], which counts rules from 1;
			// CasillaEspecial1 gives 4 and expects grid.reglas[3].
			Assert.Same (grid.reglas [myreglas [especial.gameObject.name.Last () - '1'] - 1], especial.regla);
		}
	}

	[Fact]
	public void SoloUnJugadorQueTocaPrimeroCambiaLaCasilla () {
		GameObject jugador = Carrera ("Jugador1");
		CambiarCasilla[] especiales = Motor.vivos.Select (go => go.GetComponent<CambiarCasilla> ()).Where (c => c != null).ToArray ();
		// The untagged touch comes first, so the later Player touch on the same square must leave
		// it standing, while a square first touched by a Player must be replaced by its rule.
		jugador.tag = "Untagged";
		Tocar (jugador, especiales [0].gameObject);
		jugador.tag = "Player";
		Tocar (jugador, especiales [0].gameObject);
		Tocar (jugador, especiales [1].gameObject);
		Assert.False (especiales [0] == null);
		Assert.True (especiales [1] == null);
		// The destroyed component compares equal to null but its fields still read, so this is the
		// square's old place.
		Vector3 lugar = especiales [1].transform.position;
		Assert.Contains (Motor.vivos, go => go.name == especiales [1].regla.name && go.transform.position.Equals (lugar));
	}

	[Fact]
	public void ElReboteEmpujaSoloAJugadoresYSuenaElGolpe () {
		GameObject jugador = Carrera ("Jugador1");
		GameObject rebote = Regla (0, new Vector3 (20, 0, 20));
		jugador.tag = "Untagged";
		Tocar (jugador, rebote);
		Assert.True (jugador.GetComponent<Rigidbody> ().velocity.y < 0);
		jugador.tag = "Player";
		Tocar (jugador, rebote);
		float gravedad = jugador.GetComponent<PlayerMovement> ().gravity;
		// 300 × 0.02 = 6 from the push, less 2 × 0.5 of gravity, gives 5.
		Assert.Equal (rebote.GetComponent<MyPhysicsCollision> ().force * Motor.paso - 2 * gravedad, jugador.GetComponent<Rigidbody> ().velocity.y, 3);
		// Fisica gives the solid a normal of -up when the body sits above it; this line must
		// appear once over both touches.
		Assert.Equal (1, Contar ("(0.0, -1.0, 0.0)"));
		Assert.Equal (1, Contar ("golpe"));
	}

	[Fact]
	public void ElJugadorSeMueveConSusTeclasCaeYVuelve () {
		GameObject jugador = Carrera ("Jugador0");
		PlayerMovement movimiento = jugador.GetComponent<PlayerMovement> ();
		Rigidbody rb = jugador.GetComponent<Rigidbody> ();
		Anfitrion.Jugar ("RightArrow");
		Assert.Equal (movimiento.spd, rb.velocity.x);
		Anfitrion.Jugar ("UpArrow 30");
		// Thirty frames at 0.5 would reach 15, so the z speed must stop at maxSpd, 8.
		Assert.Equal (movimiento.maxSpd, rb.velocity.z);
		jugador.transform.position = new Vector3 (-5, 1, 0);
		Hasta (() => jugador.transform.position.y < 0);
		Assert.Contains ("splash" + Environment.NewLine + "risas", salida.ToString ());
		// At 0.02 s a frame, 150 frames is three seconds.
		Assert.InRange (Hasta (() => jugador.transform.position.y == 5), 149, 151);
		Vector3 punto = Camera.main.ScreenToWorldPoint (new Vector3 (600, 300, Camera.main.nearClipPlane));
		Assert.Equal (new Vector3 (punto.x, 5, punto.z + 17), jugador.transform.position);
	}

	[Fact]
	public void SinVidasNoVuelveYElAplausoSuenaUnaVez () {
		GameObject jugador = Carrera ("Jugador0");
		Anfitrion.Jugar ("LeftArrow 16");
		for (int vida = 0; vida < 5; vida++) {
			Assert.True (Hasta (() => jugador.transform.position.y == 5) < 400);
			Anfitrion.Jugar ("");
		}
		// After five returns, no sixth comes within the 400 frames.
		Assert.Equal (400, Hasta (() => jugador.transform.position.y == 5));
		jugador.transform.position = new Vector3 (4, 1, 243);
		Anfitrion.Jugar ("2");
		Assert.Equal (1, Contar ("aplauso"));
	}

	[Fact]
	public void LaCamaraAvanzaSeDetieneYReiniciaLaCarrera () {
		Carrera (null);
		Transform camara = Camera.main.transform;
		float z = camara.position.z;
		Anfitrion.Jugar ("");
		Assert.Equal (z + camara.GetComponent<MoveCamera> ().spd, camara.position.z, 4);
		camara.position.z = 254.1f;
		Anfitrion.Jugar ("3");
		Assert.Equal (254.2f, camara.position.z, 4);
		// Contar counts the first load too, so 1 means no restart yet, and 2 after ten more frames
		// means one restart.
		Anfitrion.Jugar ("495");
		Assert.Equal (1, Contar ("Escena: Scene1"));
		Anfitrion.Jugar ("10");
		Assert.Equal (2, Contar ("Escena: Scene1"));
	}

	[Fact]
	public void UnSoloAudioManagerYSinFuenteLibreNoSuena () {
		Carrera (null);
		AudioManager primero = AudioManager.Instance;
		GameObject segundo = new GameObject ("AudioManager");
		segundo.AddComponent<AudioManager> ();
		Anfitrion.Jugar ("");
		Assert.True (segundo == null);
		// All six calls fall between frames, so Time.time stands still and no source finishes;
		// only five print.
		for (int i = 0; i < 6; i++) {
			AudioManager.Instance.SonarClip (AudioManager.TiposAudio.risas);
		}
		Assert.Same (primero, AudioManager.Instance);
		Assert.Equal (5, Contar ("risas"));
	}

	[Fact]
	public void LaPlataformaDaSuTipoAlAnimatorYElGiroGira () {
		Carrera (null);
		GameObject plataforma = Regla (3, new Vector3 (20, 0, 20)), giro = Regla (1, new Vector3 (22, 0, 20));
		Anfitrion.Jugar ("2");
		Assert.Equal (plataforma.GetComponent<PlataformaManager> ().type, plataforma.GetComponent<Animator> ().enteros ["Type"]);
		// Two frames, each turning by spd degrees about up.
		Assert.Equal (Quaternion.AngleAxis (2 * giro.GetComponent<Rotate> ().spd, Vector3.up).y, giro.transform.rotation.y, 4);
	}

	[Fact]
	public void ElSpawnCopiaAlJugadorCadaTresSegundosSoloEnAlto () {
		Carrera (null);
		Anfitrion.Jugar ("150");
		Assert.Single (Motor.vivos, go => go.name == "Jugador");
		Anfitrion.Jugar ("160");
		Objeto ("Spawn").transform.position.y = 0;
		// At height 0 the Spawn must add no copy in these 300 frames, so the count stays at 2.
		Anfitrion.Jugar ("300");
		Assert.Equal (2, Motor.vivos.Count (go => go.name == "Jugador"));
	}
}
