/*
 * Enabling the pause panel stops game time; RunningPanel's resume countdown restarts it.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

	void OnEnable() {
		Time.timeScale = 0;
	}
}
