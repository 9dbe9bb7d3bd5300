/*
 * Coin pickup that adds amount to the player's coins, plays the shared coin sound, hides itself
 * and notifies RunningPanel. It also hides once the player is dead.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour {
	
	AudioSource coinSound;

	public int amount = 1;

	void Awake()
	{
		coinSound = GameObject.Find("/Music/Coin").GetComponent<AudioSource>();
	}

	void Update(){
		if (Player.self.gameState == GameState.dead) {
			this.gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter () {
		Player.self.attribute.CurCoin += amount;
		coinSound.Play ();
		gameObject.SetActive(false);

		if(RunningPanel.self) RunningPanel.self.EatCoin();
	}
}
