/*
 * On entry, adds one to the level's treasure count, plays the treasure sound and hides itself.
 */
using UnityEngine;

public class TreasureTrigger : MonoBehaviour {
	
	AudioSource treasureSound;

	void OnTriggerEnter()
	{
		LevelController.self.treasureCount++;
		AudioPlayer.self.GetTreasure();
		gameObject.SetActive(false);
	}
}
