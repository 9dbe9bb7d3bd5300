/*
 * Switches UI panels on and off as the player moves between menus, runs, pauses, failure and level
 * end, and exposes itself to other scripts through a static self. Start hides every child panel
 * and then enables only the enableOnAwake list, so the inspector decides the first screen. The
 * start and challenge choices set Data.self.IsLevelMode, which later picks which running and fail
 * panels appear. The fail and level-end screens appear through coroutines after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it refers to the last instance to wake.
	/// </summary>
	public static PanelManager self;
	public GameObject mainPanel;
	public GameObject challengePanel;
	public GameObject levelEndPanel;
	public GameObject tutorialEndPanel;
	public GameObject scorePanel;
	public GameObject settingPanel;
	public GameObject runningPanel;
	public GameObject challengeRunningPanel;
	public GameObject failPanel;
	public GameObject challengeFailPanel;
	public GameObject resurrectPanel;
	public GameObject pausePanel;
	public GameObject choosePanel;
	public GameObject confirmExitPanel;
	public GameObject gameExitPanel;
	public GameObject ourGamePanel;
	/// <summary>
	/// Enabled in Start after all children are hidden, so these decide which panels show first.
	/// </summary>
	public GameObject[] enableOnAwake;

	/// <summary>
	/// The screen never sleeps, so it stays on during play.
	/// </summary>
	void Awake() {
		self = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start() {
		// Hides each direct child first, so the enable list below wins even when a listed panel is
		// one of those children.
		for (int i = 0; i < transform.childCount; ++i) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < enableOnAwake.Length; ++i) {
			enableOnAwake[i].SetActive(true);
		}
	}

	void ClickPlay() {
		// In level mode the challenge panel opens instead of a run starting here.
		if (Data.self.IsLevelMode) {
			choosePanel.SetActive(false);
			challengePanel.SetActive(true);
		} else {
			// With Tutorial false this sets level mode and builds roads without showing a running
			// panel; with Tutorial true it starts the run with camera, running panel and an ad.
			if (!Data.self.Tutorial) {
				Data.self.IsLevelMode = true;
				choosePanel.SetActive(false);
				Player.self.attribute.ResetAttribute();
				MapManager.self.StartInitRoads();
			} 
			else {
				Player.self.attribute.ResetAttribute();
				MapManager.self.StartInitRoads();
				smoothfollow.self.StartRun();
				ShowRunningPanel();
				choosePanel.SetActive(false);
				AdMobController.self.CreateAd();
			
			}
		}

	}
	/// <summary>
	/// Picks the panel by mode; HideRunningPanel hides both whatever the mode.
	/// </summary>
	public void ShowRunningPanel() {
		if (Data.self.IsLevelMode) {
			challengeRunningPanel.SetActive(true);
		} else {
			runningPanel.SetActive(true);
		}
	}
	public void HideRunningPanel() {
		runningPanel.SetActive(false);
		challengeRunningPanel.SetActive(false);
	}
	void ClickStart() {
		mainPanel.SetActive(false);
		choosePanel.SetActive(true);
		Data.self.IsLevelMode = false;
	}
	/// <summary>
	/// Differs from ClickStart only in the mode flag it sets.
	/// </summary>
	void ClickChallenge() {
		mainPanel.SetActive(false);
		choosePanel.SetActive(true);
		Data.self.IsLevelMode = true;
	}
	public void StartChallenge(){
		challengePanel.SetActive(false);
		Player.self.attribute.ResetAttribute();
		MapManager.self.StartInitRoads();
		AdMobController.self.CreateAd();
	}
	void ChallengeBack() {
		challengePanel.SetActive(false);
		mainPanel.SetActive(true);
	}
	void ChooseBack() {
		choosePanel.SetActive(false);
		mainPanel.SetActive(true);
	}

	void ClickScore() {
		scorePanel.SetActive(true);
		mainPanel.SetActive(false);
	}


	void ClickSetting() {
		settingPanel.SetActive(true);
		mainPanel.SetActive(false);
	}

	public void ShowFail() {
		StartCoroutine(ExecuteShowFail());
	}
	/// <summary>
	/// After one second of scaled time, level mode goes straight to the challenge fail panel, while
	/// endless mode offers the resurrect panel first.
	/// </summary>
	IEnumerator ExecuteShowFail() {
		yield return new WaitForSeconds(1);
		if (Data.self.IsLevelMode) {
			challengeRunningPanel.SetActive(false);
			challengeFailPanel.SetActive(true);
		} else {
			runningPanel.SetActive(false);
			resurrectPanel.SetActive(true);
		}
	}

	public void ShowPause() {
		// Ignored outside the normal state, for example while dead or initing.
		if (Player.self.gameState != GameState.normal) return;
		HideRunningPanel();
		pausePanel.SetActive(true);
	}

	void ResumeGame() {
		pausePanel.SetActive(false);
		ShowRunningPanel();
		// RunningPanel.Resume runs a three-second real-time countdown and then sets Time.timeScale
		// back to 1, undoing the zero PausePanel set.
		if (Data.self.IsLevelMode) {
			challengeRunningPanel.SendMessage("Resume");
		} else {
			runningPanel.SendMessage("Resume");
		}
	}
	public void ShowConfirmExit() {
		confirmExitPanel.SetActive(true);
	}
	public void ShowGameExit() {
		gameExitPanel.SetActive(true);
	}

	public void OnLevelEnd() {
		StartCoroutine(ExecuteOnLevelEnd());
	}
	IEnumerator ExecuteOnLevelEnd() {
		// After three seconds, the level end panel shows when Tutorial is true and the tutorial
		// end panel otherwise.
		yield return new WaitForSeconds(3);
		challengeRunningPanel.SetActive(false);
		if(Data.self.Tutorial){
			levelEndPanel.SetActive(true);
		}else{
			tutorialEndPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Editor context-menu action that wipes all saved PlayerPrefs keys.
	/// </summary>
	[ContextMenu("delete all keys")]
	void DeleteKey(){
		PlayerPrefs.DeleteAll();
	}
}
