/*
 * Offers a timed chance to spend one life and continue the run. OnEnable resets the countdown and
 * buttons each time the panel opens. Update drains the slider from 1 toward 0 over resurrectTime
 * seconds and switches to the fail panel when time runs out.
 */
using UnityEngine;

public class ResurrectPanel : MonoBehaviour {
	public float resurrectTime = 3;
	float countTime;
	public UISlider slider;
	public UILabel coinLabel;
	public UILabel resurrectCoinLabel;
	public GameObject alertDialog;
	public GameObject buyButton;
	public GameObject againButton;
	bool countDown;
	
	void OnEnable() {
		countTime = resurrectTime;
		countDown = true;
		resurrectCoinLabel.text = "x 1";
		alertDialog.SetActive(false);
		buyButton.SetActive(false);
		againButton.SetActive(true);
	}

	// Update is called once per frame
	void Update() {
		coinLabel.text = "x" + Data.self.Life;
		if (countDown) {
			countTime -= Time.deltaTime;
			// With resurrectTime 3 and 1.5 seconds left, the slider reads 0.5; the count uses
			// scaled time.
			slider.sliderValue = countTime / resurrectTime;
			if (countTime < 0) { ShowFail(); }
		}
	}

	void Revive() {
		// With no lives the alert shows; otherwise one life is spent and Player takes over.
		if (Data.self.Life < 1) {
			alertDialog.SetActive(true);
		} else {
			Data.self.Life -= 1;
			PanelManager.self.runningPanel.SetActive(true);
			Player.self.Revive();
			gameObject.SetActive(false);
		}
	}

	void Buy() { 
		
	}


	void ShowFail() {
		gameObject.SetActive(false);
		PanelManager.self.failPanel.SetActive(true);
	}
}
