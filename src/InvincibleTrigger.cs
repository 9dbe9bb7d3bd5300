/*
 * Pickup that turns on the player's invincible mode, plays the skill sound and hides itself.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {

	AudioSource skillAudio;

	void Awake()
	{
		skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
	}

	void OnTriggerEnter () {
		Player.self.activeInvincibleMode();
		skillAudio.Play();
		gameObject.SetActive(false);
	}
}
