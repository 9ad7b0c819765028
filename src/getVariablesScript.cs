using UnityEngine;

public class getVariablesScript : MonoBehaviour {


	// Use this for initialization

	public getVariablesScript () {
		
	}
	/// <summary>
	/// Prints the stored rules of players A, B and C; a key never saved reads as 0.
	/// </summary>
	void Start () {
		print (PlayerPrefs.GetInt ("reglaA"));
		print (PlayerPrefs.GetInt ("reglaB"));
		print (PlayerPrefs.GetInt ("reglaC"));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
