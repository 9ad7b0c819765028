/*
 * Plays sound effects through a pool of AudioSources on one object. The first instance stores
 * itself in the static _instance in Awake, and any later instance destroys its own GameObject.
 * Start then adds five sources. SonarClip gives the clip to the first source that is not playing.
 * SonarClip must not be called before Start has built the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public enum TiposAudio
	{
		golpe,
		splash,
		aplauso,
		risas
	}

	//Singleton
	private static AudioManager _instance;

	private const int NUMERO_DE_AUDIO_SOURCES = 5;

	private List<AudioSource> _listaDeAudioSources;

	[SerializeField]
	private List<AudioClip> _listaDeAudioClips;

	public static AudioManager Instance
	{
		get
		{
			return _instance;
		}
		set
		{
			_instance = value;
		}
	}

	// Use this for initialization

	void Awake () {
		if (_instance == null)
		{
			_instance = this;
		}
		else
		{
			Destroy (gameObject);
		}
	}

	void Start () {
		_listaDeAudioSources = new List<AudioSource> ();
		GeneradorDeAudioSources ();

	}

	private void GeneradorDeAudioSources()
	{
		for (int i = 0; i < NUMERO_DE_AUDIO_SOURCES; i++) 
		{
			_listaDeAudioSources.Add (gameObject.AddComponent<AudioSource> ());
		}
	}

	public void SonarClip(TiposAudio pTipo)
	{
		
		for (int i = 0; i < _listaDeAudioSources.Count; i++) 
		{
			if (!_listaDeAudioSources [i].isPlaying) {
				// The enum value is used as the index, so _listaDeAudioClips must list clips in
				// enum order: golpe 0, splash 1, aplauso 2, risas 3. If all five sources are busy,
				// the sound is dropped.
				_listaDeAudioSources [i].clip = _listaDeAudioClips [(int)pTipo];
				_listaDeAudioSources [i].Play ();
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
