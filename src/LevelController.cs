/*
 * Per-level singleton. Awake resets the treasure count and registers its object with GameManager,
 * and every enable sets the player's playTime to startPlayTime.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public static LevelController self;
	public float startPlayTime;

	public int treasureCount = 0;

	void Awake()
	{
		self = this;
		treasureCount = 0;
		Debug.Log("new level awake");
		GameManager.self.SetCurrentLevel(gameObject);
	}

	void OnEnable()
	{
		Debug.Log("new level enable");
		Player.self.playTime = startPlayTime;
	}

	void OnLevelWasLoaded(int level)
	{
		Debug.Log("level "+level+" is loaded");
	}
}
