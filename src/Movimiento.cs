using UnityEngine;



/// <summary>
/// Has no behaviour yet beyond the empty Unity callbacks.
/// </summary>
public class Movimiento : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
