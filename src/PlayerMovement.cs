/*
 * Drives a Rigidbody player with one of four control sets chosen by id. Each frame it adds input
 * and a fixed downward step to the velocity, then caps the x and z speeds. Falling below y 0 plays
 * splash and laughter and, while lives remain, respawns the player after three seconds. Crossing z
 * 242.25 plays applause once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	//Referencias
	private Rigidbody rig;
	//Public
	public float spd;
	public float maxSpd;
	public int id;

	//Private
	private float x;
	private float z;
	public float gravity;

	private bool alive=true;
	private bool ganador=true;

	private int lives=5;

	// Use this for initialization
	void Start () {
		rig = gameObject.GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {

		switch (id) 
		{
		case 0:
			// Each axis is +spd, -spd, or 0 when both keys or neither are held.
			z = (Input.GetKey (KeyCode.UpArrow) ? spd : 0) - (Input.GetKey (KeyCode.DownArrow) ? spd : 0);
			x = (Input.GetKey (KeyCode.RightArrow) ? spd : 0) - (Input.GetKey (KeyCode.LeftArrow) ? spd : 0);
			break;
		case 1:
			z = (Input.GetKey (KeyCode.W) ? spd : 0) - (Input.GetKey (KeyCode.S) ? spd : 0);
			x = (Input.GetKey (KeyCode.D) ? spd : 0) - (Input.GetKey (KeyCode.A) ? spd : 0);
			break;
		case 2:
			z = (Input.GetKey (KeyCode.U) ? spd : 0) - (Input.GetKey (KeyCode.J) ? spd : 0);
			x = (Input.GetKey (KeyCode.K) ? spd : 0) - (Input.GetKey (KeyCode.H) ? spd : 0);
			break;
		case 3:
			z = (Input.GetKey ("joystick button 4") ? spd : 0) - (Input.GetKey ("joystick button 0") ? spd : 0);
			x = (Input.GetKey ("joystick button 1") ? spd : 0) - (Input.GetKey ("joystick button 3") ? spd : 0);
			break;

		// With any other id, x and z keep their previous values, which start at 0.
		default:
			break;
		}

		// Input and gravity add to the current velocity rather than replacing it, so speed builds
		// up until the caps below apply.
		rig.velocity = new Vector3 (rig.velocity.x + x, rig.velocity.y - gravity, rig.velocity.z + z);

		// The cap keeps the sign; with maxSpd 10, an x velocity of -12.5 becomes -10. The y
		// velocity is never capped.
		if (Mathf.Abs (rig.velocity.x) > maxSpd) {
			rig.velocity = new Vector3 (Mathf.Sign(rig.velocity.x)*maxSpd, rig.velocity.y, rig.velocity.z);
		}

		if (Mathf.Abs (rig.velocity.z) > maxSpd) {
			rig.velocity = new Vector3 (rig.velocity.x, rig.velocity.y, Mathf.Sign(rig.velocity.z)*maxSpd);
		}

		//Verificacion Muerte
		if (transform.position.y < 0 && alive) {
			// Setting alive to false makes the sounds play once per fall. Only Reaparecer sets it
			// back, so once lives run out it stays false.
			alive = false;
			AudioManager.Instance.SonarClip (AudioManager.TiposAudio.splash);
			AudioManager.Instance.SonarClip (AudioManager.TiposAudio.risas);
			if (lives > 0) {
				StartCoroutine (Reaparecer ());
			}

		}

		if (transform.position.z > 242.25f && ganador) {
			ganador = false;
			AudioManager.Instance.SonarClip (AudioManager.TiposAudio.aplauso);
		}



	}

	IEnumerator Reaparecer()
	{
		yield return new WaitForSeconds (3);
		// Lives drop after the wait. Starting from 5, falls at 5, 4, 3, 2 and 1 each respawn,
		// which is five respawns.
		lives--;
		// Converts screen point (600,300) at the camera's near plane to world space, then the next
		// line lifts it to y 5 and moves it 17 forward in z.
		transform.position = Camera.main.ScreenToWorldPoint (new Vector3(600,300,Camera.main.nearClipPlane));
		transform.position = new Vector3 (transform.position.x, 5, transform.position.z +17);
		alive = true;
	}

}
