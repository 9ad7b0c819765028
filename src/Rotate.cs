using UnityEngine;

public class Rotate : MonoBehaviour {

	public float spd;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by spd degrees per frame, so the speed follows the frame rate.
		transform.Rotate (Vector3.up, spd);
	}
}
