/*
 * Finish line of a level. On entry it sets the player state to levelEnd, notifies the panels,
 * plays the cheer, saves the level as completed and shows the completion diamond. If at least 10
 * treasures were picked up in the level, it also saves the treasure flag and shows that diamond.
 * Last, it reports the level's achievement.
 */
using UnityEngine;

public class LevelEndTrigger : MonoBehaviour {

	public GameObject treasureDiamond;
	public GameObject completeDiamond;

	void Awake()
	{
		// Both diamonds start hidden; only OnTriggerEnter shows them.
		treasureDiamond.SetActive(false);
		completeDiamond.SetActive(false);
	}

	void OnTriggerEnter()
	{
		Player.self.gameState = GameState.levelEnd;
		PanelManager.self.OnLevelEnd();
		AudioPlayer.self.Cheer();
		Data.self.SetLevelCompleted(Data.self.CurrentLevel);
		completeDiamond.SetActive(true);
		// TreasureTrigger adds one per pickup, so 9 treasures save nothing here and 10 or more set
		// the flag.
		if(LevelController.self.treasureCount >= 10)
		{
			Data.self.SetTreasureCollected(Data.self.CurrentLevel);
			treasureDiamond.SetActive(true);
		}

		UnlockAchievement();
	}

	void UnlockAchievement()
	{
		int level = Data.self.CurrentLevel;
		// Levels 0 to 9 each report one achievement id, so level 0 reports the first; any other
		// level reports none.
		switch(level)
		{
		case 0:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_01_ID");
			break;
		case 1:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_02_ID");
			break;
		case 2:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_03_ID");
			break;
		case 3:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_04_ID");
			break;
		case 4:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_05_ID");
			break;
		case 5:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_06_ID");
			break;
		case 6:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_07_ID");
			break;
		case 7:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_08_ID");
			break;
		case 8:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_09_ID");
			break;
		case 9:
			PlayServiceManager.self.UnlockAchievement("ACHIEVEMENT_LEVEL_10_ID");
			break;
		}
	}
}
