/*
 * Forwards any trigger entry to the parent as an Active message.
 */
using UnityEngine;

public class IdleTrigger : MonoBehaviour {

	public Transform standPoint;
	void Start () {
	
	}
	
    void OnTriggerEnter()
    {
		transform.parent.SendMessage("Active");
    }

}
