/*
 * Pickup that turns on the player's magnet mode, plays the skill sound and hides itself.
 */
using UnityEngine;

public class MagnetTrigger : MonoBehaviour {
	
	AudioSource skillAudio;

	void Awake()
	{
		skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
	}

	void OnTriggerEnter () {
		Player.self.activeMagnetMode();
		skillAudio.Play();
		gameObject.SetActive(false);
	}
}
