/*
 * Runs the level-complete screen. It shows treasure out of 10, hides the restart and next buttons
 * when Data.self.Tutorial is false, and then replays, advances or returns to the main menu.
 */
using UnityEngine;

public class LevelEndPanel : MonoBehaviour
{
	public UILabel treasureLabel;
	public GameObject restartButton;
	public GameObject nextButton;

	void OnEnable(){
		treasureLabel.text = LevelController.self.treasureCount + "/10";
		if( !Data.self.Tutorial ){
			restartButton.SetActive( false );
			nextButton.SetActive( false );
		}
	}

	void Restart(){
		Player.self.Restart();
		PanelManager.self.levelEndPanel.SetActive( false );
		PanelManager.self.StartChallenge();
		AudioPlayer.self.GameMusic();
	}

	void NextLevel(){
		int index = Data.self.CurrentLevel;
		// The clamp keeps the level from 0 to 9, so advancing from level 9 stays at 9.
		Data.self.CurrentLevel = Mathf.Clamp (index + 1, 0, 9 );
		Player.self.Restart();
		PanelManager.self.levelEndPanel.SetActive( false );
		PanelManager.self.StartChallenge();
		AudioPlayer.self.GameMusic();

	}

	void ReturnToMain(){
		Data.self.Tutorial = true;
		Player.self.Restart();
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
		AdMobController.self.DestroyAd();
	}
}
