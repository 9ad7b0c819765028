/*
 * Builds the level at Start from the module map that lectorDeArchivos on the same GameObject
 * returns as a char matrix. Each band of five rows gets two randomly chosen 5x5 modules placed
 * side by side. Every '1' in a module becomes a tile.
 */
using UnityEngine;

public class Grid : MonoBehaviour {
	GameObject aux;

	public int lenght;
	public int size;
	public int weigth;
	private float rand;
	public GameObject[] reglas;
	public GameObject[] casillas;
	public float caseProb;
	public float jumpProb;
	public float fallProb;
	public float cilProb;
	public float cil2Prob;
	private lectorDeArchivos lector;
	private int nmodules=6;
	public int randint;
	// Use this for initialization
	private int[] myreglas;
	void Start () {

		lector = (lectorDeArchivos)transform.GetComponent (typeof(lectorDeArchivos));
		char[,] matrix = lector.leerArchivo();
		// Maps the special tile index rand2 (0 to 3) to a 1-based rule number.
		myreglas = new int[4];
		myreglas [0] = 4;
		myreglas [1] = 3;
		myreglas [2] = 1;
		myreglas [3] = 2;
		// Makes lenght/5 bands and drops any remainder; lenght 23 gives 4 bands, which is 20 rows.
		for (int palto=0;palto<lenght/5;palto++) {
			randint = Random.Range (0, nmodules);
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					// Module randint covers matrix rows randint*5 to randint*5+4, and only columns
					// 0 to 4 are read.
					if (matrix [randint*5 + i, j] == '1') {
						rand = Random.Range (0f, 1f);
						// About 70% of tiles are the plain casillas[0]. Otherwise rand2 picks
						// casillas[rand2+1], whose CambiarCasilla gets a rule. For example, rand2
						// 0 gives casillas[1] with reglas[3].
						if (rand > 0.3) {
							aux = Instantiate (casillas [0]);
							aux.transform.position =  new Vector3 (j * size, 0, (i + palto*5) * size);
						} else {
							int rand2=Random.Range(0,4);
							aux = Instantiate (casillas [rand2+1]);
							aux.GetComponent<CambiarCasilla>().regla=reglas[myreglas[rand2]-1];
							aux.transform.position =  new Vector3 (j * size, 0, (i +palto*5) * size);
						}
					}
				}
			}
			randint = Random.Range(0, nmodules);

			for (int i = 0; i < 5; i++) {
				for (int j = 0; j <5; j++) {
					if (matrix [randint*5 + i, j] == '1') {
						rand = Random.Range (0f, 1f);
						if (rand > 0.3) {
							aux = Instantiate (casillas [0]);
							// The second module is shifted five columns along x, so it sits to the
							// right of the first.
							aux.transform.position =  new Vector3 ((5 + j) * size, 0, (i + palto*5) * size);
						} else {
							int rand2=Random.Range(0,4);
							
							aux = Instantiate (casillas [rand2+1]);
							aux.GetComponent<CambiarCasilla>().regla=reglas[myreglas[rand2]-1];
							aux.transform.position =  new Vector3 ((5 + j) * size, 0, (i +palto*5) * size);


						}
					}
				}
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
