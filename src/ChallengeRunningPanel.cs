/*
 * Runs the in-challenge HUD. It refreshes the treasure count, runs a three-second countdown before
 * restoring time after a pause or returning the player to normal after a revive, and flashes one
 * gesture hint at a time. self is set in Awake so other scripts can call Resume, Revive and
 * ShowTutorial.
 */
using UnityEngine;
using System.Collections;

public class ChallengeRunningPanel : MonoBehaviour  {
	public static ChallengeRunningPanel self;
	public GameObject treasureObj;
	public UILabel treasureLabel;
	public UILabel countDownLabel;

	public GameObject tutorialObj;
	public GameObject turnTur;
	public GameObject upTur;
	public GameObject downTur;
	public GameObject tiltTur;

	void Awake(){
		self = this;
	}

	void Update(){
		// Rebuilds the label only on every fifth frame.
		if (Time.frameCount % 5 == 0) {
			
			treasureLabel.text = LevelController.self.treasureCount + "/10";
		}
	}
	
	void OnEnable () {
		countDownLabel.gameObject.SetActive(false);
		// The treasure counter shows only while Data.self.Tutorial is true.
		treasureObj.SetActive( Data.self.Tutorial );
	}

	void OnDisable(){
		
	}

	public void Resume(){
		StartCoroutine(ExecuteResume());
	}

	IEnumerator ExecuteResume(){
		countDownLabel.gameObject.SetActive(true);
		// Uses real time, so the countdown runs even while Time.timeScale is 0. The label shows
		// the remaining seconds plus one, truncated: 2.4 left shows 3 and 0.2 left shows 1, so it
		// reads 3, 2, 1.
		float time = Time.realtimeSinceStartup + 3;
		while( (time - Time.realtimeSinceStartup) >= 0 ){
			countDownLabel.text = string.Empty + (int)(time - Time.realtimeSinceStartup + 1);			
			// Waits one frame between label updates.
			yield return 1;
		}
		countDownLabel.gameObject.SetActive(false);
		//Resume player action
		Time.timeScale = 1;
	}

	public void Revive(){
		StartCoroutine( ExecuteRevive() );
	}

	IEnumerator ExecuteRevive(){
		countDownLabel.gameObject.SetActive(true);
		// The same countdown as ExecuteResume, but at the end it sets the player's game state
		// instead of the time scale.
		float time = Time.realtimeSinceStartup + 3;
		while( (time - Time.realtimeSinceStartup) >= 0 ){
			countDownLabel.text = string.Empty + (int)(time - Time.realtimeSinceStartup + 1);			
			yield return 1;
		}
		countDownLabel.gameObject.SetActive(false);
		//Resume player action
		Player.self.gameState = GameState.normal;
	}

	/// <summary>
	/// Shows the tutorial.
	/// </summary>
	/// <param name="type">Type.</param>
	public void ShowTutorial(TutorialType type){
		// All four hints are hidden first so that only the requested one shows.
		tutorialObj.SetActive( true );
		upTur.SetActive( false );
		downTur.SetActive( false );
		turnTur.SetActive( false );
		tiltTur.SetActive( false );
		switch( type ){
		case TutorialType.jump:
			upTur.SetActive( true );
			StartCoroutine( ExecuteHideTutorial(upTur) );
			break;
		case TutorialType.slide:
			downTur.SetActive( true );
			StartCoroutine( ExecuteHideTutorial(downTur) );
			break;
		case TutorialType.turn:
			turnTur.SetActive( true );
			StartCoroutine( ExecuteHideTutorial(turnTur) );
			break;
		case TutorialType.tilt:
			tiltTur.SetActive( true );
			StartCoroutine( ExecuteHideTutorial(tiltTur) );
			break;
		}
	}

	IEnumerator ExecuteHideTutorial(GameObject obj){
		// WaitForSeconds counts scaled time, so the hint will not hide while Time.timeScale is 0.
		yield return new WaitForSeconds(2);
		obj.SetActive( false );
	}
}
