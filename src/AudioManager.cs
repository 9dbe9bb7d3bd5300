/*
 * Keeps two lists of audio sources at the saved music and effect volumes. It subscribes to Data's
 * static volume events in Awake, unsubscribes in OnDestroy, and applies the currently saved values
 * once in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {
	
	public List<AudioSource> musics;

	public List<AudioSource> effects;

	// Use this for initialization
	void Awake () {
		Data.musicEvent += OnMusicVolumnChange;
		Data.effectEvent += OnEffectVolumnChange;
	}

	void OnDestroy()
	{
		Data.musicEvent -= OnMusicVolumnChange;
		Data.effectEvent -= OnEffectVolumnChange;
	}

	void Start()
	{
		OnMusicVolumnChange(Data.self.MusicVolumn);
		OnEffectVolumnChange(Data.self.EffectVolumn);
	}
	
	void OnMusicVolumnChange(float vol)
	{
		for(int i=0; i<musics.Count; i++)
		{
			musics[i].volume = vol;
		}
	}

	void OnEffectVolumnChange(float vol)
	{
		for(int i=0; i<effects.Count; i++)
		{
			effects[i].volume = vol;
		}
	}
}
