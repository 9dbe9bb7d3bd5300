/*
 * Drives the game end to end, one test per job. Each test launches with chosen saved PlayerPrefs
 * through the GameTest helpers and sends command strings through Example.Run: keys, tilts, waits,
 * UI messages and trigger enters. It then checks object state, the active panels, saved prefs and
 * lines in Engine.Log. Panels() lists the active children of PanelManager, so a one-element array
 * means that panel alone is showing. Several tests launch again midway: Launch rewrites the prefs
 * file first, while Relaunch restarts on the same file without rewriting it.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of JOBS.md, driven through the example's commands.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Launch turns each "key=value" into a typed pref: "0.4" fails int.TryParse and becomes a
	/// float, while "2" becomes an int. The music and effect volumes and the character index are
	/// therefore read back as the types that GetFloat and GetInt accept.
	/// </summary>
	[Fact]
	public void J01_LaunchShowsTheMainMenu()
	{
		Launch("MusicVolumn=0.4", "EffectVolumn=0.7", "CharacterIndex=2");
		BetaPanel main = At("UI/PanelManager/MainPanel").GetComponent<BetaPanel>();
		Assert.Equal(new[] { "MainPanel" }, Panels());
		Assert.Equal("Sign In", main.signInOutLabel.text);
		Assert.False(main.leaderboardButton.activeSelf || main.achievementButton.activeSelf);
		Assert.True(AudioPlayer.self.uiMusic.isPlaying);
		Assert.Equal(0.4f, AudioPlayer.self.gameMusic.volume);
		Assert.Equal(0.7f, AudioPlayer.self.cheer.volume);
		Assert.Equal(new[] { false, false, true, false }, GameManager.self.characters.Select(c => c.activeSelf));
		// The "Chartboost show" line is expected to be logged during the launch itself.
		Assert.Contains("Chartboost show", Engine.Log);
	}

	/// <summary>
	/// Life=1 reads back as 4 after the first launch of the day, so the daily reward adds 3. A
	/// relaunch must leave it at 4 and not show the reward tween again.
	/// </summary>
	[Fact]
	public void J02_DailyRewardOncePerDay()
	{
		Launch("Life=1");
		GameObject tween = At("UI/Daily").GetComponent<DailyPanel>().dailyTween.gameObject;
		Assert.Equal(4, Data.self.Life);
		Assert.True(tween.activeSelf);
		Run("wait 3.1");
		Assert.False(tween.activeSelf);
		Relaunch();
		Assert.Equal(4, Data.self.Life);
		Assert.False(At("UI/Daily").GetComponent<DailyPanel>().dailyTween.gameObject.activeSelf);

		// Saved under a day-first locale, read the same day under another.
		CultureInfo dayFirst = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		// The saved date text now reads day first, so that any parse of it under the invariant
		// culture differs from the parse under the culture it was written in.
		dayFirst.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
		CultureInfo.CurrentCulture = dayFirst;
		// The culture is put back in finally, so a failed launch cannot leave the day-first
		// culture in place for the relaunch or for later tests.
		try { Launch("Life=1"); }
		finally { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }
		// The relaunch runs under the invariant culture on the same day. Life must still be 4, so
		// the date saved under the other culture has to be recognised as today.
		Relaunch();
		Assert.Equal(4, Data.self.Life);
	}

	[Fact]
	public void J03_EndlessRunBuildsRoadAndFollows()
	{
		StartEndless("Life=2");
		// Counts active top-level road pieces: 11 are expected, with a RoadJunction first at z =
		// 50.
		GameObject[] roads = Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent == null && o.GetComponent<RoadUtil>()).ToArray();
		Assert.Equal(11, roads.Length);
		Assert.Equal("RoadJunction", roads[0].name);
		Assert.Equal(new Vector3(0, 0, 50), roads[0].transform.position);
		Assert.Equal(new[] { "RunningPanel" }, Panels());
		Assert.Equal("x5", Label("RunningPanel/Lives"));
		Assert.Equal(GameState.normal, P.gameState);
		Assert.True(AudioPlayer.self.gameMusic.isPlaying);
		Assert.Contains("AdMob banner created", Engine.Log);
		Run("wait 1");
		// The score label may trail the live score by up to 3, for example showing 57 while
		// CurScore is 60, but it may never run ahead of it.
		Assert.InRange(int.Parse(Label("RunningPanel/Score")), (int)P.attribute.CurScore - 3, (int)P.attribute.CurScore);
		Vector3 camera = Camera.main.transform.position;
		// The camera must stay between 5 and 25 units behind the player along z after one second
		// of running.
		Assert.InRange(P.transform.position.z - camera.z, 5, 25);
	}

	[Fact]
	public void J04_FirstPlayIsTheTutorial()
	{
		Launch();
		Run("send UI/PanelManager ClickStart", "send UI/PanelManager ClickPlay");
		Assert.True(LoadingPanel.self.loadingDialog.activeSelf);
		Run("wait 0.1");
		Assert.False(LoadingPanel.self.loadingDialog.activeSelf);
		Assert.NotNull(At("/LevelTutorial"));
		Assert.Equal(new[] { "ChallengeRunningPanel" }, Panels());
		Run("wait 1", "enter LevelTutorial/jump");
		Assert.True(ChallengeRunningPanel.self.upTur.activeSelf);
		Run("wait 2.1");
		Assert.False(ChallengeRunningPanel.self.upTur.activeSelf);
		Run("enter LevelTutorial/Trap");
		Assert.Equal(At("LevelTutorial/jump").transform.position, P.transform.position);
		Assert.True(ChallengeRunningPanel.self.upTur.activeSelf);
		Run("wait 3.1", "enter LevelTutorial/End", "wait 2.9");
		Assert.Equal(new[] { "ChallengeRunningPanel" }, Panels());
		Run("wait 0.2");
		Assert.Equal(new[] { "TutorialEndPanel" }, Panels());
		Run("send UI/PanelManager/TutorialEndPanel ReturnToMain");
		Assert.Equal("1", Pref("Tutorial"));
		Assert.Equal(new[] { "MainPanel" }, Panels());
	}

	[Fact]
	public void J05_KeysJumpShiftSlideAndTiltMoves()
	{
		StartEndless();
		float speed = P.moveSpeed;
		Run("key D", "wait 0.5");
		// With precision 0 both sides are rounded before comparing, so any x that rounds to 10
		// after half a second passes.
		Assert.Equal(10, P.transform.position.x, 0);
		Run("key W", "wait 0.1");
		Assert.True(P.doingJump && P.transform.position.y > 1);
		// The slide is checked through a positive downLastTime and the "slide" clip playing, and
		// the run speed must have risen over the 1.6 s run.
		Run("wait 1", "key S", "wait 0.1");
		Assert.True(P.downLastTime > 0 && P.rolesTrans.GetComponent<Animation>().IsPlaying("slide"));
		Assert.True(P.moveSpeed > speed);

		// A second launch within the same test. "1.0" fails int.TryParse and is written as a
		// float, so GetFloat finds it; an int would make GetFloat return its default.
		StartEndless("CurrentControl=1", "Sensitive=1.0");
		Run("tilt 0.3", "wait 0.1");
		// The expected value traces to 0.3 × 20 × 1 × 6 / 60 = 0.06, compared to 2 decimal places.
		Assert.Equal(0.3f * 20 * 1 * 6 / 60f, P.normalShiftGear, 2);
	}

	[Fact]
	public void J06_CoinsBoostsAndDistance()
	{
		StartEndless();
		float score = P.attribute.CurScore;
		EnterNearest<CoinTrigger>();
		Assert.Equal(1, P.attribute.CurCoin);
		// A coin must add at least minSpeed to the score on top of the score before it.
		Assert.True(P.attribute.CurScore >= score + P.minSpeed);
		GameObject flying = At("UI/PanelManager/RunningPanel/EatenCoin(Clone)");
		Vector3 counter = RunningPanel.self.coinToTransform.position;
		float away = Vector3.Distance(flying.transform.position, counter);
		Run("wait 0.9");
		// The flying coin must cover more than 80% of its way to the coin counter within 0.9 s,
		// and it must be gone 0.2 s later.
		Assert.True(Vector3.Distance(flying.transform.position, counter) < away * 0.2f);
		Run("wait 0.2");
		Assert.False(flying);

		// Sets the raw field to 99, so the next coin is the 100th. The counter is expected to wrap
		// to 0, Life to read 4 and the life reward to show.
		P.attribute.curCoin = 99;
		EnterNearest<CoinTrigger>();
		Assert.Equal(0, P.attribute.CurCoin);
		Assert.Equal(4, Data.self.Life);
		Assert.True(RunningPanel.self.lifeReward.activeSelf);

		EnterNearest<MagnetTrigger>();
		Run("wait 0.1");
		Assert.True(P.magnetObj.activeSelf);
		GameObject range = EnterNearest<CoinMove>();
		Run("wait 0.3");
		// The CoinMove object's parent is expected at the player's position once the magnet has
		// worked for 0.3 s.
		Assert.Equal(P.transform.position, range.transform.parent.position);

		EnterNearest<InvincibleTrigger>();
		// A trap hit under invincibility must leave the player alive.
		EnterNearest<TrapTrigger>();
		Assert.Equal(GameState.normal, P.gameState);

		// Starting 0.1 m short of 500, half a second of running crosses the mark, and the board
		// shows "500 m".
		P.attribute.CurDistance = 499.9f;
		Run("wait 0.5");
		Assert.True(RunningPanel.self.distanceBoard.activeSelf);
		Assert.Equal("500 m", RunningPanel.self.boardLabel.text);
	}

	[Fact]
	public void J07_StreetEndsBuildOnAndRecycle()
	{
		StartEndless();
		StreetUtil first = At("RoadJunction").GetComponent<StreetUtil>();
		Run("enter RoadJunction/StreetEnd1", "wait 0.5");
		StreetUtil[] streets = Engine.FindAll("/RoadJunction").Select(o => o.GetComponent<StreetUtil>()).ToArray();
		Assert.Equal(2, streets.Length);
		// Positions and rotations are compared as strings, so the new junction only has to match
		// the first one's end at printed precision.
		Assert.Equal(first.GetEndLocation().ToString(), streets[1].transform.position.ToString());
		Assert.Equal(first.GetEndRotation().ToString(), streets[1].transform.rotation.ToString());

		P.transform.position = streets[1].transform.position;
		// After the player moves onto the second junction and hits its StreetEnd2, two junctions
		// must still exist. The same object `first` is expected to sit at the second's end, so it
		// is reused and not created anew.
		Run("enter RoadJunction/StreetEnd2", "wait 0.5");
		// The oldest junction went back to the pool and is the one now built at the second's side 2.
		Assert.Equal(2, Engine.FindAll("/RoadJunction").Count());
		Assert.Equal(streets[1].GetEndLocation().ToString(), first.transform.position.ToString());

		// Dies after passing the second junction's RoadEnd and reviving. The player must come back
		// at that junction's RoadEnd/RevivePoint.
		Run("enter RoadJunction/RoadEnd", "enter Traps0/JumpTrap", "enter Traps0/SlideTrap", "wait 1.1", "send UI/PanelManager/ResurrectPanel Revive");
		Assert.Equal(streets[1].transform.FindChild("RoadEnd/RevivePoint").position.ToString(), P.transform.position.ToString());
	}

	[Fact]
	public void J08_TrapKillsShowsRagdollThenFailFlow()
	{
		StartEndless();
		GameObject trap = EnterNearest<TrapTrigger>();
		Assert.Equal(GameState.dead, P.gameState);
		Assert.False(P.rolesTrans.gameObject.activeSelf);
		Assert.NotNull(At("/Ragdoll(Clone)"));
		ModelControl model = P.rolesTrans.GetComponent<ModelControl>();
		// The sound expected depends on the trap: the hit-wall sound when isHitWall is set, the
		// fall sound otherwise.
		Assert.True(trap.GetComponent<TrapTrigger>().isHitWall ? model.hitWallSound.isPlaying : model.fallSound.isPlaying);
		Assert.True(DeadFXController.self.hitParticle.particleCount > 0);
		Run("wait 1.1");
		Assert.Equal(new[] { "ResurrectPanel" }, Panels());

		// StartLevel index i loads "Level" + (i + 1), so index 0 is Level1.
		StartLevel(0);
		Run("enter Level1/Fall");
		Assert.Equal(GameState.dead, P.gameState);
		Assert.True(P.rolesTrans.GetComponent<ModelControl>().fallSound.isPlaying);
	}

	[Fact]
	public void J09_ReviveSpendsALife()
	{
		// Life=1 becomes 4 from the daily reward, so after one revive the test expects 3.
		StartEndless("Life=1");
		Run("enter RoadJunction/RoadEnd");
		EnterNearest<TrapTrigger>();
		Run("wait 2.5");
		// After 2.5 s of the resurrect countdown the slider must sit between 0.4 and 0.6.
		Assert.InRange(At("UI/PanelManager/ResurrectPanel/Slider").GetComponent<UISlider>().sliderValue, 0.4f, 0.6f);
		Run("send UI/PanelManager/ResurrectPanel Revive", "wait 0.1");
		Assert.Equal(3, Data.self.Life);
		Assert.Equal("3", Label("RunningPanel/CountDown"));
		Assert.True(P.invincibleLastTime > 4.5f && P.invincibleObj.activeSelf);
		// During the 3 s countdown after a revive the player stays dead and invincible, and it
		// turns normal only after it ends.
		Assert.Equal(GameState.dead, P.gameState);
		Run("wait 3");
		Assert.Equal(GameState.normal, P.gameState);

		// With LastPlayDate already today no daily reward is given, so Life stays 0. Reviving then
		// shows the alert, and the fail panel follows after 3 s.
		StartEndless("Life=0", "LastPlayDate=" + Today);
		EnterNearest<TrapTrigger>();
		Run("wait 1.1", "send UI/PanelManager/ResurrectPanel Revive");
		Assert.True(At("UI/PanelManager/ResurrectPanel/Alert").activeSelf);
		Run("wait 3");
		Assert.Equal(new[] { "FailPanel" }, Panels());
	}

	[Fact]
	public void J10_FailPanelRecordsAndShares()
	{
		// The stored records are small enough that this run must beat them: MaxScore 1 is replaced
		// by the run's score, TotalCoin 5 plus one coin gives 6, and PlayTime 2 gives 3.
		StartEndless("MaxScore=1", "TotalCoin=5", "PlayTime=2");
		Run("wait 2");
		EnterNearest<CoinTrigger>();
		EnterNearest<TrapTrigger>();
		Run("wait 4.2");
		Assert.Equal(new[] { "FailPanel" }, Panels());
		int score = (int)P.attribute.CurScore, distance = (int)P.attribute.CurDistance;
		Assert.Equal("1", Label("FailPanel/Crystal"));
		Assert.Equal("" + score, Label("FailPanel/Score"));
		Assert.Equal("" + distance, Label("FailPanel/Distance"));
		Run("send UI/PanelManager/FailPanel AndroidShare");
		string share = Engine.Log.Single(l => l.StartsWith("Android com.synolin.share.ShareAndroid.Share(com.unity3d.player.UnityPlayer.currentActivity, "));
		FailPanel fail = At("UI/PanelManager/FailPanel").GetComponent<FailPanel>();
		MethodInfo message = typeof(FailPanel).GetMethod("ShareMessage", BindingFlags.NonPublic | BindingFlags.Instance);
		// The private ShareMessage is called 50 times through reflection. The logged share passes
		// if it ends with any of those results, which also covers a method that returns different
		// texts on different calls.
		Assert.Contains(Enumerable.Range(0, 50).Select(_ => (string)message.Invoke(fail, null)), m => share.EndsWith(", " + m + ")"));
		Run("send UI/PanelManager/FailPanel ReturnToMain");
		Assert.Equal(new[] { "MainPanel" }, Panels());
		Assert.Equal("" + score, Pref("MaxScore"));
		Assert.Equal("" + distance, Pref("MaxDistance"));
		Assert.Equal("6", Pref("TotalCoin"));
		Assert.Equal("3", Pref("PlayTime"));
		Assert.Contains("Play services submit score " + score + " to LEADERBOARD_ID_PLACEHOLDER", Engine.Log);

		// A fresh run whose restart button has to lead to character choice, not straight into a
		// new run.
		StartEndless();
		EnterNearest<TrapTrigger>();
		Run("wait 4.2", "send UI/PanelManager/FailPanel ClickRestart");
		Assert.Equal(new[] { "ChoosePanel" }, Panels());
	}

	[Fact]
	public void J11_PauseStopsTimeOnlyWhileRunning()
	{
		Launch("Tutorial=1");
		// ShowPause on the main menu must have no effect.
		Run("send UI/PanelManager ShowPause");
		Assert.Equal(new[] { "MainPanel" }, Panels());
		Run("send UI/PanelManager ClickStart", "send UI/PanelManager ClickPlay", "wait 0.3", "send UI/PanelManager ShowPause");
		Assert.Equal(new[] { "PausePanel" }, Panels());
		Vector3 at = P.transform.position;
		Run("wait 1");
		Assert.Equal(at, P.transform.position);
		// After resuming, time stays stopped (timeScale 0) for almost 3 s and then runs at 1 by
		// 3.1 s.
		Run("send UI/PanelManager ResumeGame", "wait 2.9");
		Assert.Equal(0, Time.timeScale);
		Run("wait 0.2");
		Assert.Equal(1, Time.timeScale);
		Run("send UI/PanelManager ShowPause", "send UI/PanelManager ShowConfirmExit", "send UI/PanelManager/ConfirmExitPanel Confirm");
		Assert.Equal(new[] { "MainPanel" }, Panels());
		// Exiting from pause leaves the player in the pause state, but time scale must be back at
		// 1 for the menus.
		Assert.Equal(GameState.pause, P.gameState);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J12_ChallengePicksAndLoadsALevel()
	{
		// Level index 2 is saved as completed and with its treasure, so both of its diamonds show.
		// Index 3 has neither saved and shows no blue diamond.
		Launch("Tutorial=1", "LevelCompleted2=1", "TreasureCollected2=1");
		Run("send UI/PanelManager ClickChallenge", "send UI/PanelManager ClickPlay");
		Assert.Equal(new[] { "ChallengePanel" }, Panels());
		Assert.True(At("UI/PanelManager/ChallengePanel/Levels/2/diamonds/Sprite Blue") && At("UI/PanelManager/ChallengePanel/Levels/2/diamonds/Sprite Green"));
		Assert.Null(At("UI/PanelManager/ChallengePanel/Levels/3/diamonds/Sprite Blue"));
		Run("send UI/PanelManager/ChallengePanel/Levels/3 OnClick", "wait 0.1");
		Transform item = At("UI/PanelManager/ChallengePanel/Levels/3").transform;
		// The selection marker is expected one unit toward -z from the clicked item.
		Assert.Equal(item.position - Vector3.forward, ChallengePanel.self.selectedFollow.transform.position);
		Run("send UI/PanelManager StartChallenge", "wait 0.2");
		Assert.NotNull(At("/Level4"));
		ChallengeRunningPanel running = ChallengeRunningPanel.self;
		// No tutorial hint may show in a challenge level.
		Assert.DoesNotContain(new[] { running.turnTur, running.upTur, running.downTur, running.tiltTur }, hint => hint.activeSelf);
		Run("enter Level4/Treasure0", "enter Level4/Treasure1", "wait 0.1");
		Assert.Equal("2/10", ChallengeRunningPanel.self.treasureLabel.text);
		// Fails Level4, returns to the menu and starts index 5. Level4 must be unloaded and Level6
		// loaded.
		Run("enter Level4/Trap", "wait 1.1", "send UI/PanelManager/ChallengeFailPanel ReturnToMain", "send UI/PanelManager ClickChallenge",
			"send UI/PanelManager ClickPlay", "send UI/PanelManager/ChallengePanel/Levels/5 OnClick", "send UI/PanelManager StartChallenge", "wait 0.2");
		Assert.Null(At("/Level4"));
		Assert.NotNull(At("/Level6"));
	}

	[Fact]
	public void J13_LevelEndCompletesAndMovesOn()
	{
		StartLevel(4);
		for (int i = 0; i < 10; i++) Run("enter Level5/Treasure" + i);
		Run("enter Level5/End");
		Assert.Equal(GameState.levelEnd, P.gameState);
		// Completion prefs use the index (4), while the level object and the achievement id use
		// the number 5.
		Assert.Equal("1", Pref("LevelCompleted4"));
		Assert.Equal("1", Pref("TreasureCollected4"));
		Assert.True(At("Level5/End/TreasureDiamond") && At("Level5/End/CompleteDiamond"));
		Assert.Contains("Play services unlock achievement ACHIEVEMENT_LEVEL_05_ID", Engine.Log);
		Assert.True(AudioPlayer.self.cheer.isPlaying);
		Run("wait 3.1");
		Assert.Equal(new[] { "LevelEndPanel" }, Panels());
		Assert.Equal("10/10", Label("LevelEndPanel/Treasure"));
		Run("send UI/PanelManager/LevelEndPanel NextLevel", "wait 0.2");
		Assert.NotNull(At("/Level6"));
		Assert.Equal(GameState.normal, P.gameState);
		// Restart reloads the same level, so Level6 is present again after the reload wait.
		Run("enter Level6/End", "wait 3.1", "send UI/PanelManager/LevelEndPanel Restart", "wait 0.2");
		Assert.NotNull(At("/Level6"));
		Run("enter Level6/End", "wait 3.1", "send UI/PanelManager/LevelEndPanel ReturnToMain");
		Assert.Equal(new[] { "MainPanel" }, Panels());
	}

	[Fact]
	public void J14_ChallengeFailRestartsTheLevel()
	{
		StartLevel(1);
		// One treasure before dying shows "1/10". Restart must zero treasureCount and make the
		// player normal again.
		Run("enter Level2/Treasure3", "enter Level2/Trap", "wait 1.1");
		Assert.Equal(new[] { "ChallengeFailPanel" }, Panels());
		Assert.Equal("1/10", Label("ChallengeFailPanel/Treasure"));
		Run("send UI/PanelManager/ChallengeFailPanel ClickRestart", "wait 0.2");
		Assert.Equal(0, LevelController.self.treasureCount);
		Assert.Equal(GameState.normal, P.gameState);
		Run("enter Level2/Trap", "wait 1.1", "send UI/PanelManager/ChallengeFailPanel ReturnToMain");
		Assert.Equal(new[] { "MainPanel" }, Panels());
	}

	[Fact]
	public void J15_ScorePanelShowsRecords()
	{
		Launch("MaxScore=120", "MaxCoin=7", "MaxDistance=300", "TotalCoin=40", "TotalDistance=900", "PlayTime=6");
		Run("send UI/PanelManager ClickScore");
		// Each record label must show the pref stored under the same name.
		Assert.Equal(new[] { "120", "7", "300", "40", "900", "6" },
			new[] { "MaxScore", "MaxCoin", "MaxDistance", "TotalCoin", "TotalDistance", "PlayTime" }.Select(l => Label("ScorePanel/" + l)));
		Run("send UI/PanelManager/ScorePanel Back");
		Assert.Equal(new[] { "MainPanel" }, Panels());
	}

	[Fact]
	public void J16_OptionsSaveAndApply()
	{
		Launch();
		Run("send UI/PanelManager ClickSetting", "send UI/PanelManager/OptionsPanel OnMusicChange 0.3", "send UI/PanelManager/OptionsPanel OnEffectChange 0.6",
			"send UI/PanelManager/OptionsPanel OnSensitiveChange 0.5", "send UI/PanelManager/OptionsPanel ChooseAcceleration",
			"send UI/PanelManager/OptionsPanel ChooseChinese", "send UI/PanelManager/OptionsPanel OpenHomeWeb");
		Assert.Equal(0.3f, AudioPlayer.self.uiMusic.volume);
		Assert.Equal(0.6f, P.rolesTrans.GetComponent<ModelControl>().jumpSound.volume);
		// Prefs are read back through Convert.ToString with the invariant culture, so floats
		// compare as "0.3", and the control and language choices compare as "1".
		Assert.Equal(new[] { "0.3", "0.6", "0.5", "1", "1" }, new[] { "MusicVolumn", "EffectVolumn", "Sensitive", "CurrentControl", "CurrentLanguage" }.Select(Pref));
		Assert.True(At("UI/PanelManager/OptionsPanel/Acceleration") && !At("UI/PanelManager/OptionsPanel/Swipe"));
		Assert.Contains("OpenURL http://www.obvanex.com", Engine.Log);
		Run("send UI/PanelManager/OptionsPanel Back");
		// After choosing Chinese the Chinese label shows and the English child of Start is hidden;
		// choosing English brings it back.
		Assert.Equal("设置", Label("MainPanel/Options/cn"));
		Assert.Null(At("UI/PanelManager/MainPanel/Start/en"));
		Run("send UI/PanelManager ClickSetting", "send UI/PanelManager/OptionsPanel ChooseEnglish", "send UI/PanelManager/OptionsPanel Back");
		Assert.Equal("Start", Label("MainPanel/Start/en"));

		// Keeps the AudioSource of the first launch. After a relaunch, changing music to 0.8 must
		// leave it at 0.3, so only the new scene's music is changed.
		AudioSource gone = AudioPlayer.self.uiMusic;
		Relaunch();
		Run("send UI/PanelManager ClickSetting", "send UI/PanelManager/OptionsPanel OnMusicChange 0.8");
		Assert.Equal(0.3f, gone.volume);
	}

	[Fact]
	public void J17_CharacterSelectShowsModelAndHead()
	{
		Launch("Tutorial=1");
		Run("send UI/PanelManager ClickStart", "send UI/PanelManager/ChoosePanel/Character2 OnClick");
		Assert.Equal("2", Pref("CharacterIndex"));
		// The selection marker must move onto the clicked character, and only the third model
		// (index 2) stays active.
		Assert.Equal(At("UI/PanelManager/ChoosePanel/Character2").transform.position, At("UI/PanelManager/ChoosePanel/Select").transform.position);
		Assert.Equal(new[] { false, false, true, false }, GameManager.self.characters.Select(c => c.activeSelf));
		Run("send UI/PanelManager ClickPlay");
		Assert.Equal("UI_hud_head_xiaoqiao", At("UI/PanelManager/RunningPanel/Head").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void J18_SignInShowsBoards()
	{
		Launch();
		Run("send UI/PanelManager/MainPanel SignIn");
		BetaPanel main = At("UI/PanelManager/MainPanel").GetComponent<BetaPanel>();
		Assert.Equal("Sign Out", main.signInOutLabel.text);
		Assert.True(main.leaderboardButton.activeSelf && main.achievementButton.activeSelf);
		Run("send UI/PanelManager/MainPanel ShowLeaderboard", "send UI/PanelManager/MainPanel ShowAchievements");
		Assert.Contains("Play services show leaderboard", Engine.Log);
		Assert.Contains("Play services show achievements", Engine.Log);
		// A second SignIn message signs out and hides the board buttons again.
		Run("send UI/PanelManager/MainPanel SignIn");
		Assert.Equal("Sign In", main.signInOutLabel.text);
		Assert.False(main.leaderboardButton.activeSelf);
	}

	[Fact]
	public void J19_EscapeOpensAndClosesTheExitDialog()
	{
		Launch();
		// Escape toggles the exit dialog over the main menu, and Cancel closes it just as a second
		// Escape does.
		Run("key Escape");
		Assert.Equal(new[] { "MainPanel", "GameExitPanel" }, Panels());
		Run("key Escape");
		Assert.Equal(new[] { "MainPanel" }, Panels());
		Run("key Escape", "send UI/PanelManager/GameExitPanel Cancel");
		Assert.Equal(new[] { "MainPanel" }, Panels());
		// Confirm must end the Flurry session and request quitting, which the Application stub
		// records in Engine.QuitRequested.
		Run("key Escape", "send UI/PanelManager/GameExitPanel Confirm");
		Assert.Contains("Flurry session ended", Engine.Log);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void J20_OurGamesOpenStorePages()
	{
		Launch();
		Run("send UI/PanelManager/MainPanel OurGame");
		Assert.Equal(new[] { "OurGamePanel" }, Panels());
		Run("send UI/PanelManager/OurGamePanel/Game1 OnClick", "send UI/PanelManager/OurGamePanel/Game2 OnClick");
		Assert.Contains("OpenURL https://market.android.com/details?id=com.example.othergame", Engine.Log);
		Assert.Contains("OpenURL https://market.android.com/details?id=com.obvanex.zhangfeirun", Engine.Log);
		Run("send UI/PanelManager/OurGamePanel/Genuine DownloadGenuine", "send UI/PanelManager/OurGamePanel/IphoneGame OnClick");
		// Only the prefix of the genuine-download link is checked; the iPhone button must open the
		// URL held on its own component.
		Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL market://details?id="));
		Assert.Contains("OpenURL " + At("UI/PanelManager/OurGamePanel/IphoneGame").GetComponent<IphoneGameButton>().url, Engine.Log);
		Run("send UI/PanelManager/OurGamePanel Back");
		Assert.Equal(new[] { "MainPanel" }, Panels());
	}

	[Fact]
	public void J21_CameraWandersThenFollowsAndSwitches()
	{
		Launch("Tutorial=1");
		Transform camera = Camera.main.transform;
		Vector3[] nodes = Enumerable.Range(0, 4).Select(i => At("CameraPath/Node" + i).transform.position).ToArray();
		// The menu camera starts within 0.5 of Node0. Each 5 s it must reach the next node, and i
		// % 4 wraps the fourth step back to Node0.
		Assert.InRange(Vector3.Distance(nodes[0], camera.position), 0, 0.5f);
		for (int i = 1; i <= 4; i++)
		{
			Run("wait 5");
			Assert.InRange(Vector3.Distance(nodes[i % 4], camera.position), 0, 0.5f);
		}
		StartLevel(2);
		camera = Camera.main.transform;
		Run("wait 2");
		// The expected spot is 15 units behind the player and raised by the current camera height,
		// with up to 5 units of slack.
		Vector3 behind = P.transform.position - P.transform.forward * 15 + Vector3.up * smoothfollow.self.curAttribute.height;
		Assert.InRange(Vector3.Distance(behind, camera.position), 0, 5);
		// After the level trigger the camera takes attribute3, and its fog start, far clip and
		// jump speed must all be applied along with a target shift of -80.
		Run("enter Level3/LevelTrigger", "enter Level3/Around", "wait 5");
		CameraAttribute attribute = smoothfollow.self.attribute3;
		Assert.Equal(attribute, smoothfollow.self.curAttribute);
		Assert.Equal(attribute.fogStart, RenderSettings.fogStartDistance, 0);
		Assert.Equal(attribute.cameraFarValue, Camera.main.farClipPlane, 0);
		Assert.Equal(attribute.jumpSpeed, P.jumpSpeed);
		Assert.Equal(-80, smoothfollow.self.targetShift);
		float height = camera.position.y;
		// Sliding must lower the camera by more than 0.5 within 0.9 s.
		Run("key S", "wait 0.9");
		Assert.True(camera.position.y < height - 0.5f);
	}

	[Fact]
	public void J22_MD5CodeRoundTrips()
	{
		// Inputs of 3, 4 and 5 characters and a longer one with spaces and digits must each decode
		// back to the same text.
		foreach (string text in new[] { "abc", "abcd", "abcde", "run, jump, slide 2026" })
			Assert.Equal(text, MD5Code.Decode(MD5Code.Encode(text)));
	}

	[Fact]
	public void J23_FPSCounterReportsTheClock()
	{
		Launch();
		Run("wait 1.1");
		// After 1.1 s of the simulated clock the counter must read exactly "60 fps".
		Assert.Equal("60 fps", FPSCounter.fps);
	}

	[Fact]
	public void J24_SmallBehaviours()
	{
		StartLevel(0);
		Transform treasure = At("Level1/Treasure0").transform;
		Quaternion turned = treasure.rotation;
		Run("wait 0.5");
		Assert.NotEqual(turned.ToString(), treasure.rotation.ToString());
		// The shadow's z must follow the player's to one decimal place.
		Assert.Equal(P.transform.position.z, At("/Shadow").transform.position.z, 1);

		Animation swing = At("Level1/Trap").GetComponent<Animation>();
		Assert.True(swing.IsPlaying("swing"));
		// The gate's animation must not play at first and must start within 0.6 s.
		Assert.False(At("Level1/Gate").GetComponent<Animation>().isPlaying);
		Run("wait 0.6");
		Assert.True(At("Level1/Gate").GetComponent<Animation>().isPlaying);

		Transform body = At("Level1/Rock/Body").transform;
		Run("enter Level1/Rock/Activate");
		Assert.False(body.GetComponent<Rigidbody>().isKinematic);
		// Calls Engine.Enter directly with the Activate object and the rock body, after which the
		// body is expected inactive.
		Engine.Enter(At("Level1/Rock/Activate"), body.gameObject);
		Assert.False(body.gameObject.activeSelf);

		Run("enter Level1/CanHit");
		Assert.True(P.canHit);
		Run("enter Level1/Trap", "wait 0.2");
		Assert.Equal(GameState.dead, P.gameState);
		Transform ragdoll = At("/Ragdoll(Clone)").transform;
		// The ragdoll is checked while still above 0.5, 0.2 s after death.
		Assert.True(ragdoll.position.y > 0.5f);

		StartEndless();
		CoinController coin = Engine.Objects.Select(o => o.GetComponent<CoinController>()).First(c => c && c.gameObject.activeInHierarchy);
		Quaternion spin = coin.coinBody.rotation;
		// Moves the coin body off its place. Turning the coin off and on again must put it back at
		// zero, while the spin must keep turning it meanwhile.
		coin.coinBody.localPosition = Vector3.up;
		Run("wait 0.2");
		Assert.NotEqual(spin.ToString(), coin.coinBody.rotation.ToString());
		coin.gameObject.SetActive(false);
		coin.gameObject.SetActive(true);
		Assert.Equal(Vector3.zero, coin.coinBody.localPosition);
		Run("enter \"" + coin.name + "\"", "send UI/PanelManager ShowPause");
		// Eating a coin and pausing at once must leave no flying coin object behind.
		Assert.DoesNotContain(Engine.Objects, o => o.name == "EatenCoin(Clone)");
		GameObject end = At("RoadJunction/RoadEnd");
		// A disabled RoadEnd collider must be enabled again when the object is reactivated.
		end.GetComponent<Collider>().enabled = false;
		end.SetActive(false);
		end.SetActive(true);
		Assert.True(end.GetComponent<Collider>().enabled);

		Run("send UI/PanelManager ShowConfirmExit", "send UI/PanelManager/ConfirmExitPanel Confirm");
		GameObject book = At("UI/PanelManager/MainPanel/Book");
		// The main menu's Book object must come back active within 0.05 s after being hidden.
		book.SetActive(false);
		Run("wait 0.05");
		Assert.True(book.activeInHierarchy);
		Run("send UI/PanelManager ClickStart", "send UI/PanelManager/ChoosePanel/HelpPaper OnClick");
		Assert.Null(At("UI/PanelManager/ChoosePanel/HelpPaper"));
		// The warning panel is found by FindChild because it is inactive, and GetCrystal must hide
		// it again.
		GameObject warn = PanelManager.self.transform.FindChild("MoneyWarnPanel").gameObject;
		warn.SetActive(true);
		Run("send UI/PanelManager/MoneyWarnPanel GetCrystal");
		Assert.False(warn.activeSelf);
	}
}
