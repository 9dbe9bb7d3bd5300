/*
 * Calls Player.Dead(false) on entry unless the player is already dead.
 */
using UnityEngine;

public class FallTrigger : MonoBehaviour {

	void OnTriggerEnter()
	{
		if(Player.self.gameState == GameState.dead) return;
		Player.self.Dead(false);
	}
}
