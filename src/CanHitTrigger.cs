/*
 * On entry, passes canHit and a sideways offset to the player.
 */
using UnityEngine;

public class CanHitTrigger : MonoBehaviour {
	
	public bool canHit;

	public SplineController spline;

	float shift = 20f;

	void OnTriggerEnter()
	{
		Player.self.canHit = canHit;
		// Dot product with the right axis gives a signed sideways distance; a player 3 units to
		// the right gives 3.
		Player.self.normalShift = Vector3.Dot(Player.self.transform.position - transform.position, transform.right);
		Player.self.SetNormalShiftPivot( transform.position, transform.right, false);
	}
}
