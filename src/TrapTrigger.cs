/*
 * Obstacle that kills the player on entry. It does nothing if the player is already dead, sliding
 * through a slide trap, invincible on an invincible trap, or jumping over a jump trap.
 */
using UnityEngine;

public class TrapTrigger : MonoBehaviour {

	public bool slideThrough = false;
	public bool jumpThrough = false;
	public bool invincibleThrough = false;
	public bool isHitWall = false;

	void OnTriggerEnter()
	{
		if(Player.self.gameState == GameState.dead) return;

		if(Player.self.downLastTime > 0 && slideThrough) return;

		if(Player.self.invincibleLastTime > 0 && invincibleThrough) return;

		if(Player.self.doingJump && jumpThrough) return;

		// isHitWall tells Dead which kind of death to play.
		Player.self.Dead(isHitWall);
		DeadFXController.self.OnHit();
	}
}
