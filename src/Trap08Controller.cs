/*
 * Each enable puts body back at this position, kinematic and active, undoing what
 * Trap08ActivateTrigger changes.
 */
using UnityEngine;

public class Trap08Controller : MonoBehaviour {
	
	public Transform body;

	void OnEnable()
	{
		body.position = transform.position;
		body.rigidbody.isKinematic = true;
		body.gameObject.SetActive(true);
	}
}
