/*
 * Keeps the object one unit behind target along its own forward axis.
 */
using UnityEngine;

public class SelectedFollow : MonoBehaviour {
	public Transform target;
	void Update() {
		if (target != null) {
			transform.position = target.position - transform.forward;
		}
	}
}
