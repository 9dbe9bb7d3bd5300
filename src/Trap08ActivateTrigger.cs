/*
 * A Player-layer collider makes body's rigidbody non-kinematic and wakes it; when body itself
 * reaches this trigger, it is hidden.
 */
using UnityEngine;

public class Trap08ActivateTrigger : MonoBehaviour {

	public Transform body;

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			body.rigidbody.isKinematic = false;
			body.rigidbody.WakeUp();
		}
		else if(other.gameObject == body.gameObject)
		{
			body.gameObject.SetActive(false);
		}
	}
}
