/*
 * Scene singleton, set in Awake, that switches between menu music, game music and a cheer,
 * stopping the others, and plays the reward and treasure sounds.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

	public static AudioPlayer self;

	public AudioSource uiMusic;

	public AudioSource gameMusic;

	public AudioSource cheer;

	public AudioSource rewardLife;

	public AudioSource getTreasure;

	void Awake()
	{
		self = this;
	}


	public void UIMusic()
	{
		// A repeated call leaves menu music running instead of restarting it.
		if(uiMusic.isPlaying) return;
		cheer.Stop();
		gameMusic.Stop();
		uiMusic.Play();
	}

	public void GameMusic()
	{
		cheer.Stop();
		uiMusic.Stop();
		gameMusic.Play();
	}

	public void Cheer()
	{
		gameMusic.Stop();
		cheer.Play();
	}

	public void RewardLife()
	{
		rewardLife.Play();
	}

	public void GetTreasure()
	{
		getTreasure.Play();
	}
}
