/*
 * Sets Data.self.Tutorial, restarts the player and returns to the main panel.
 */
using UnityEngine;

public class TutorialEndPanel : MonoBehaviour {
	
	void ReturnToMain() {
		Data.self.Tutorial = true;
		Player.self.Restart();
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
}
