/*
 * Fills the statistics labels from Data each time the score screen is enabled, so the values are
 * read again on every visit. Back hides this panel and shows the main panel.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour {
	public UILabel maxScoreLabel;
	public UILabel maxCoinLabel;
	public UILabel maxDistanceLabel;

	public UILabel totalCoinLabel;
	public UILabel totalDistanceLabel;

	public UILabel totalPlayTime;

	void OnEnable() {
		maxScoreLabel.text = "" + Data.self.MaxScore;
		maxCoinLabel.text = "" + Data.self.MaxCoin;
		maxDistanceLabel.text = "" + Data.self.MaxDistance;

		totalCoinLabel.text = "" + Data.self.TotalCoin;
		totalDistanceLabel.text = "" + Data.self.TotalDistance;

		totalPlayTime.text = "" + Data.self.PlayTime;
	}

	void Back() {
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
}
