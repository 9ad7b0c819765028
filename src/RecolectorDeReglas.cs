/*
 * Lets four players each pick a rule from 1 to 4 exactly once. Players A, B and C use key presses,
 * and player D uses joystick buttons. Each pick locks that player and raises contador. When all
 * four have picked, the picks are stored in PlayerPrefs and Scene1 is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RecolectorDeReglas : MonoBehaviour {

	public bool seleccionDelJugadorA;
	public bool seleccionDelJugadorB;
	public bool seleccionDelJugadorC;
	public bool seleccionDelJugadorD;

	/// <summary>
	/// Counts locked players; each player adds to it once because of their seleccion flag.
	/// </summary>
	public int contador;

	/// <summary>
	/// A value of 0 means the player has not picked yet.
	/// </summary>
	public int reglaDelJugadorA;
	public int reglaDelJugadorB;
	public int reglaDelJugadorC;
	public int reglaDelJugadorD;

	// Use this for initialization
	void Start () {

		reglaDelJugadorA = 0;
		reglaDelJugadorB = 0;
		reglaDelJugadorC = 0;
		reglaDelJugadorD = 0;

		seleccionDelJugadorA = false;
		seleccionDelJugadorB = false;
		seleccionDelJugadorC = false;
		seleccionDelJugadorD = false;

		contador = 0;

	}

	// Update is called once per frame
	void Update () {

		// Player A: W is 1, A is 2, D is 3, S is 4. If two keys go down in the same frame, the
		// later check wins, so W with S gives 4.
		if (seleccionDelJugadorA == false) {
			if (Input.GetKeyDown (KeyCode.W)) {
				reglaDelJugadorA = 1;
			}

			if (Input.GetKeyDown (KeyCode.A)) {
				reglaDelJugadorA = 2;
			}

			if (Input.GetKeyDown (KeyCode.D)) {
				reglaDelJugadorA = 3;
			}

			if (Input.GetKeyDown (KeyCode.S)) {
				reglaDelJugadorA = 4;
			}

			// A non-zero rule locks the player, so this pick cannot change or be counted again.
			if (reglaDelJugadorA != 0) {
				print ("asdasdasd");
				contador++;
				seleccionDelJugadorA = true;
			}
		}

		// Player B: U is 1, H is 2, K is 3, J is 4.
		if (seleccionDelJugadorB == false) {
			if (Input.GetKeyDown (KeyCode.U)) {
				reglaDelJugadorB = 1;
			}

			if (Input.GetKeyDown (KeyCode.H)) {
				reglaDelJugadorB = 2;
			}

			if (Input.GetKeyDown (KeyCode.K)) {
				reglaDelJugadorB = 3;
			}

			if (Input.GetKeyDown (KeyCode.J)) {
				reglaDelJugadorB = 4;
			}

			if (reglaDelJugadorB != 0) {
				print ("asdasdasd");
				contador++;
				seleccionDelJugadorB = true;
			}
		}

		// Player C: Up is 1, Left is 2, Right is 3, Down is 4.
		if (seleccionDelJugadorC == false) {
			if (Input.GetKeyDown (KeyCode.UpArrow)) {
				reglaDelJugadorC = 1;
			}

			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				reglaDelJugadorC = 2;
			}

			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				reglaDelJugadorC = 3;
			}

			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				reglaDelJugadorC = 4;
			}

			if (reglaDelJugadorC != 0) {
				print ("asdasdasd");
				contador++;
				seleccionDelJugadorC = true;
			}
		}
			if (seleccionDelJugadorD == false) {
				// Player D reads the held state instead of the key-down state. Because the lock
				// applies on the first non-zero frame, a held button still counts once. Button 4
				// is 1, button 3 is 2, button 1 is 3, button 0 is 4.
				if (Input.GetKey ("joystick button 4")) {
					reglaDelJugadorD = 1;
				}

				if (Input.GetKey ("joystick button 3")) {
					reglaDelJugadorD = 2;
				}

				if (Input.GetKey ("joystick button 1")) {
					reglaDelJugadorD = 3;
				}

				if (Input.GetKey ("joystick button 0")) {
					reglaDelJugadorD = 4;
				}

				if (reglaDelJugadorD != 0) {
					print ("asdasdasd");
					contador++;
					seleccionDelJugadorD = true;
				}
			}
			print (contador);
			if (contador == 4) {
				print ("sadsadaaaaaaaaaaaaaa");
				// Saves the picks under the keys reglaA to reglaD so a later scene can read them.
				PlayerPrefs.SetInt ("reglaA", reglaDelJugadorA);
				PlayerPrefs.SetInt ("reglaB", reglaDelJugadorB);
				PlayerPrefs.SetInt ("reglaC", reglaDelJugadorC);
				PlayerPrefs.SetInt ("reglaD", reglaDelJugadorD);
				SceneManager.LoadScene ("Scene1");
			}



	}
}
