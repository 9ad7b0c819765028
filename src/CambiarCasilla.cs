using UnityEngine;

/// <summary>
/// Tile that turns into its rule object the first time something touches it.
/// </summary>
public class CambiarCasilla : MonoBehaviour {


	public GameObject regla;
	public GameObject aux;
	private bool collis;


	// Use this for initialization
	void Start () {
		collis = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col) {
		// Only the first contact counts, even when it isn't a player, because collis is cleared
		// either way.
		if (collis) {
			Debug.Log ("Collision!");
			if (col.gameObject.tag == "Player") {
				aux = Instantiate (regla); 
				aux.transform.position = transform.position;
				// The new object takes the tile's position and the tile itself is removed.
				Destroy (transform.gameObject);
			}
			collis = false;
		}
	}
}
