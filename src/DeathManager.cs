using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour yet beyond the empty Unity callbacks.
/// </summary>
public class DeathManager : MonoBehaviour {

	// Use this for initialization
	public DeathManager () {
		
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
