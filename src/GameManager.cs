/*
 * Singleton that shows the chosen character and loads level scenes additively. The loaded level
 * registers its root here through SetCurrentLevel, so LevelClear can destroy it before the next
 * run.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public static GameManager self;

	public GameObject[] characters;

	public string[] levelNames;

	GameObject currentLevel;

	void Awake()
	{
		self = this;
	}

	public void InitCharacter()
	{
		int index = Data.self.CharacterIndex;
		// Only the character at the saved index stays active; an out-of-range index leaves all of
		// them inactive.
		for(int i=0; i<characters.Length; i++)
		{
			characters[i].SetActive(i==index);
		}
	}

	public void LevelClear()
	{
		if(currentLevel != null) Destroy (currentLevel);
	}

	public void LevelPlay()
	{
		StartCoroutine(ExecuteLoadLevel());
	}

	IEnumerator ExecuteLoadLevel()
	{
		LoadingPanel.self.ShowLoading();

		int _index = Data.self.CurrentLevel;
		string levelName = levelNames[_index];

		// Until Tutorial is saved as true, the tutorial scene replaces the selected level.
		if(Data.self.Tutorial == false)
		{
			levelName = "level Tutorial";
		}

		AsyncOperation async = Application.LoadLevelAdditiveAsync(levelName);
		// The loading panel stays up until the scene finishes loading; then the running panel
		// appears and the run starts.
		yield return async;

		LoadingPanel.self.Dismiss();

		PanelManager.self.ShowRunningPanel();
		smoothfollow.self.StartRun();
	}

	public void SetCurrentLevel(GameObject level)
	{
		currentLevel = level;
	}
}
