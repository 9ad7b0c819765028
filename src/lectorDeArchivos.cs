using System.IO;
using UnityEngine;

/// <summary>
/// Reads a text file and turns it into a char grid with ProcesarHilera. leerArchivo opens
/// Modulos.txt relative to the working directory.
/// </summary>
public class lectorDeArchivos : MonoBehaviour {

	private const int NUMERO_DE_EXPERIENCIAS = 1;

	public lectorDeArchivos()
	{
	}
	// Use this for initialization
	void Start () {
		

	}

	private char[,] RetornarExperienciaAleatoria()
	{
		// The integer Random.Range excludes its upper bound, so with NUMERO_DE_EXPERIENCIAS at 1
		// this is always 0 and the file is experiencia0.txt.
		int numeroDeExperiencia = Random.Range (0, NUMERO_DE_EXPERIENCIAS);
		string localizacionDeArchivo = "Assets/Resources/Experiencias/experiencia" + numeroDeExperiencia +".txt";
		StreamReader stream = new StreamReader(localizacionDeArchivo);
		string hilera = stream.ReadToEnd();

		char[,] matriz = ProcesarHilera (hilera);

		stream.Close ();

		return matriz;
	}

	public char[,] leerArchivo()
	{
		string localizacionDeArchivo = "Modulos.txt";
		StreamReader stream = new StreamReader(localizacionDeArchivo);
		string hilera = stream.ReadToEnd();

		char[,] matriz = ProcesarHilera (hilera);

		stream.Close ();

		return matriz;

	}

	private char[,] ProcesarHilera(string pHilera)
	{
		char[] vector=pHilera.ToCharArray ();
		// The grid has Length/5+1 rows and 6 columns. Characters past those bounds are dropped,
		// and unfilled cells stay '\0'.
		char[,] matriz=new char[pHilera.Length/5+1,6];
		int j=0;
		int k=0;
		for (int i = 0; i < vector.Length; i++) {
			// A newline starts a new row. Any '\r' is stored as an ordinary character, so
			// "11010\r\n" fills columns 0 to 4 with digits and column 5 with '\r'.
			if (vector [i] == '\n') {
				k++;
				j = 0;
			} else {
				if(k<pHilera.Length/5+1 && j<6){
					matriz [k, j] = vector [i];
				}
				j++;
				

			}
		}
		return matriz;
	}
}
