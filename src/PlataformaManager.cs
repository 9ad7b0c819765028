using UnityEngine;

/// <summary>
/// Sends the inspector type to the Animator, which needs an integer parameter named Type.
/// </summary>
public class PlataformaManager : MonoBehaviour {

	public int type;

	private Animator anim;

	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		anim.SetInteger("Type",type);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
