using UnityEngine;

/// <summary>
/// Creates a player copy every three seconds while this object is above height zero.
/// </summary>
public class Spawn : MonoBehaviour {
	public GameObject jugador;
	private float Timer;

	// Use this for initialization
	void Awake () {
		// The first spawn waits three seconds after the object is created.
		Timer = Time.time + 3;

	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y > 0 && Timer < Time.time)
		{
			Instantiate (jugador, transform.position, transform.rotation);
			Timer = Time.time + 3;
		}
	}
}
