/*
 * Writes a debug message for the button number stored in parame when AccionDeBoton runs.
 */
using UnityEngine;

public class BotonesDeReglas : MonoBehaviour {

	public int parame;

	// Use this for initialization
	void Start () {
		
	}

	public void AccionDeBoton()
	{
		// Values outside 1 to 16, including the default 0, match no case and log nothing.
		switch (parame) 
		{
		case 1:
			Debug.Log ("El 1 sirve");
			break;
		case 2:
			Debug.Log ("El 2 sirve");
			break;
		case 3:
			Debug.Log ("El 3 sirve");
			break;
		case 4:
			Debug.Log ("El 4 sirve");
			break;
		case 5:
			Debug.Log ("El 5 sirve");
			break;
		case 6:
			Debug.Log ("El 6 sirve");
			break;
		case 7:
			Debug.Log ("El 7 sirve");
			break;
		case 8:
			Debug.Log ("El 8 sirve");
			break;
		case 9:
			Debug.Log ("El 9 sirve");
			break;
		case 10:
			Debug.Log ("El 10 sirve");
			break;
		case 11:
			Debug.Log ("El 11 sirve");
			break;
		case 12:
			Debug.Log ("El 12 sirve");
			break;
		case 13:
			Debug.Log ("El 13 sirve");
			break;
		case 14:
			Debug.Log ("El 14 sirve");
			break;
		case 15:
			Debug.Log ("El 15 sirve");
			break;
		case 16:
			Debug.Log ("El 16 sirve");
			break;
		}
	}



}
