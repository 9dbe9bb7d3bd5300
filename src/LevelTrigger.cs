/*
 * Entering passes this trigger's level number to smoothfollow.self.SetCurAttribute.
 */
using UnityEngine;

public class LevelTrigger : MonoBehaviour {

	public int level;

	void OnTriggerEnter()
	{
		smoothfollow.self.SetCurAttribute(level);
	}
}
