using UnityEngine;
using UnityEngine.SceneManagement;



/// <summary>
/// Menu button handlers, wired to UI buttons by the method names below.
/// </summary>
public class Botones : MonoBehaviour {



	public void botonPlay()
	{
		// Loads the rule selection scene by name, so the scene must be in the build settings.
		SceneManager.LoadScene ("SeleccionDeReglas");
	}

	public void botonSalir()
	{
		Application.Quit ();
	}



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
