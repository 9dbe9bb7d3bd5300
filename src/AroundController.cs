/*
 * Entering the trigger copies shift, -80 by default, into smoothfollow.self.targetShift.
 */
using UnityEngine;

public class AroundController : MonoBehaviour {

	public float shift = -80f;

	void OnTriggerEnter() {
		smoothfollow.self.targetShift = shift;
	}
}
