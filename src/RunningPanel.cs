/*
 * Drives the run HUD: coin, score and life labels, a flying coin effect, resume and revive
 * countdowns, short tutorial hints and a distance board. Other scripts reach it through the static
 * self set in Awake. Labels refresh from Player and Data every fifth frame. The countdowns use
 * real time so they run while Time.timeScale is zero, and they end by restoring the time scale or
 * returning the player to the normal state.
 */
using UnityEngine;
using System.Collections;

public class RunningPanel : MonoBehaviour {
	public static RunningPanel self;
	public UILabel coinLabel;
	public UILabel lifeLabel;
	public UILabel scoreLabel;
	public UILabel countDownLabel;
	public GameObject lifeReward;

	public GameObject tutorialObj;
	public GameObject turnTur;
	public GameObject upTur;
	public GameObject downTur;
	public GameObject tiltTur;

	public GameObject distanceBoard;
	public UILabel boardLabel;

	public Color fromColor;
	public Color toColor;

	public Vector3 fromScale;
	public Vector3 toScale;


	public Transform coinToTransform;
	public GameObject eatenCoinPrefab;

	/// <summary>
	/// Used only to seed the labels in OnEnable.
	/// </summary>
	int curCoin = 0;
	int curScore = 0;
	
	void Awake() {
		self = this;
	}

	float tick = 0;
	// Update is called once per frame
	void Update() {
		// Refreshes on frames 0, 5, 10 and so on; the score is truncated to an int.
		if (Time.frameCount % 5 == 0) {
			coinLabel.text = "" + Player.self.attribute.CurCoin;
			scoreLabel.text = "" + (int)Player.self.attribute.CurScore;
			lifeLabel.text = "x" + Data.self.Life;
		}
	}

	public void EatCoin() {
		// Maps the player's world position into the UI camera's world space through screen
		// coordinates, then takes the target's depth so the coin moves in the UI plane.
		Vector3 temp = Camera.main.WorldToScreenPoint(Player.self.transform.position);
		Vector3 fromPos = UICamera.currentCamera.ScreenToWorldPoint(temp);

		Vector3 toPos = coinToTransform.position;
		fromPos.z = toPos.z;
		
		StartCoroutine(ExecuteEatenCoin(fromPos, toPos));
	}

	IEnumerator ExecuteEatenCoin(Vector3 fromPos, Vector3 toPos) {
		// Each call spawns its own coin, so several can fly at once; assigning parent keeps world
		// scale, so localScale is reset to one afterward.
		Transform coinTrans = Instantiate(eatenCoinPrefab).transform;
		coinTrans.parent = transform;
		coinTrans.position = fromPos;
		coinTrans.localScale = Vector3.one;
		float time = 0;
		// Moves over about one second of scaled time; the last step can push time past 1, which
		// Lerp clamps to the target.
		while (time < 1) {
			time += Time.deltaTime;
			yield return 1;
			coinTrans.position = Vector3.Lerp(fromPos, toPos, time);
		}
		Destroy(coinTrans.gameObject);
	}

	void OnEnable() {
		curScore = (int)Player.self.attribute.CurScore;
		curCoin = Player.self.attribute.CurCoin;
		coinLabel.text = "" + curCoin;
		scoreLabel.text = "" + curScore;
		
		countDownLabel.gameObject.SetActive(false);
		tutorialObj.SetActive(false);

		lifeReward.SetActive(false);
		distanceBoard.SetActive(false);
	}

	void OnDisable() {
	}

	public void Resume() {
		StartCoroutine(ExecuteResume());
	}
	IEnumerator ExecuteResume() {
		countDownLabel.gameObject.SetActive(true);
		// With 2.4 seconds left the label shows (int)3.4 = 3, and with 0.5 seconds left it shows
		// 1.
		float time = Time.realtimeSinceStartup + 3;
		while (time - Time.realtimeSinceStartup >= 0) {
			countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1);
			yield return 1;
		}
		countDownLabel.gameObject.SetActive(false);
		Time.timeScale = 1;
	}

	public void Revive() {
		StartCoroutine(ExecuteRevive());
	}
	IEnumerator ExecuteRevive() {
		countDownLabel.gameObject.SetActive(true);
		// Same countdown as ExecuteResume, but it ends by setting the normal state and leaves
		// Time.timeScale alone.
		float time = Time.realtimeSinceStartup + 3;
		while (time - Time.realtimeSinceStartup >= 0) {
			countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1);
			yield return 1;
		}
		countDownLabel.gameObject.SetActive(false);
		Player.self.gameState = GameState.normal;
	}

	/// <summary>
	/// Hides all four hints, shows only the one for type, and hides that one after two seconds; an
	/// earlier call's coroutine can hide a same-type hint shown again within those two seconds.
	/// </summary>
	public void ShowTutorial(TutorialType type) {
		tutorialObj.SetActive(true);
		upTur.SetActive(false);
		downTur.SetActive(false);
		turnTur.SetActive(false);
		tiltTur.SetActive(false);
		switch (type) {
			case TutorialType.jump:
				upTur.SetActive(true);
				StartCoroutine(ExecuteHideTutorial(upTur));
				break;
			case TutorialType.slide:
				downTur.SetActive(true);
				StartCoroutine(ExecuteHideTutorial(downTur));
				break;
			case TutorialType.turn:
				turnTur.SetActive(true);
				StartCoroutine(ExecuteHideTutorial(turnTur));
				break;
			case TutorialType.tilt:
				tiltTur.SetActive(true);
				StartCoroutine(ExecuteHideTutorial(tiltTur));
				break;
		}
	}
	IEnumerator ExecuteHideTutorial(GameObject obj) {
		// Scaled time, so the hint stays up while the game is paused.
		yield return new WaitForSeconds(2);
		obj.SetActive(false);
	}

	public void Reward() {
		// Turning it off and on again replays its OnEnable, even if it was already showing.
		lifeReward.SetActive(false);
		lifeReward.SetActive(true);
	}

	/// <summary>
	/// The board grows and fades in over 1 second, starts reversing at 3 seconds, and is hidden at
	/// 4 seconds.
	/// </summary>
	public void ShowDistance(int dis) {
		boardLabel.text = dis + " m";
		distanceBoard.SetActive(true);
		TweenColor.Begin(distanceBoard,1,fromColor,toColor);
		TweenScale.Begin(distanceBoard,1,fromScale,toScale);

		StartCoroutine (HideDistance());
	}
	IEnumerator HideDistance(){
		yield return new WaitForSeconds(3);
		TweenColor.Begin(distanceBoard,1,toColor,fromColor);
		TweenScale.Begin(distanceBoard,1,toScale,fromScale);
		yield return new WaitForSeconds(1);
		distanceBoard.SetActive(false);
	}
}
