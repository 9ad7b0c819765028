using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the object forward by spd each frame until z reaches 254.17. From then on, a Reiniciar
/// coroutine starts every frame, and each one reloads the current level after ten seconds.
/// </summary>
public class MoveCamera : MonoBehaviour {

	public float spd;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.z < 254.17f)
        {
            gameObject.transform.Translate(Vector3.forward * spd);
        }
        else
            StartCoroutine(Reiniciar());

	}

    IEnumerator Reiniciar() {
        
        yield return new WaitForSeconds(10);
        Application.LoadLevel(Application.loadedLevel);
    }
}
