using UnityEngine;

/// <summary>
/// Pushes a touching player back along the contact normal and plays the hit sound.
/// </summary>
public class MyPhysicsCollision : MonoBehaviour {

	public float force;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision col) {
		Debug.Log ("Collision!");
		if (col.gameObject.tag == "Player") {
			Debug.Log (col.contacts [0].normal);
			// The normal points toward this object, so negating it pushes the player away.
			col.gameObject.GetComponent<Rigidbody> ().AddForce (col.contacts [0].normal * -force);
			AudioManager.Instance.SonarClip (AudioManager.TiposAudio.golpe);
		}

	}
		
}
