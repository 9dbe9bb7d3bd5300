/*
 * Defines a level-select tile. Its level number comes from its GameObject name, and its
 * grandparent's ChallengePanel supplies the selection marker. On enable it shows the treasure and
 * completion diamonds from saved data.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour {
	int level;
	public UISprite bgSprite;
	public GameObject treasureDiamond;
	public GameObject levelDiamond;
	ChallengePanel challengePanel;

	void Awake () {
		// int.Parse throws unless the object's name is a plain integer such as "3".
		level = int.Parse(name);
		challengePanel = transform.parent.parent.GetComponent<ChallengePanel>();
	}

	void OnEnable(){
		if( Data.self.CurrentLevel == level ){
			challengePanel.selectedFollow.target = transform;
		}
		treasureDiamond.SetActive( Data.self.IsTreasureCollected( level ) );
		levelDiamond.SetActive( Data.self.IsLevelCompleted( level ) );
	}

	void OnClick () {
		challengePanel.selectedFollow.target = transform;
		Data.self.CurrentLevel = level;
	}

	void OnDrawGizmos (){
		// In the editor, gizmo drawing fills any unset references from named child objects.
		if( bgSprite == null ) bgSprite = transform.FindChild(  "mission_BG" ).GetComponent<UISprite>();
		if( treasureDiamond == null ) treasureDiamond = transform.FindChild( "diamonds/Sprite Green" ).gameObject;
		if( levelDiamond == null ) levelDiamond = transform.FindChild( "diamonds/Sprite Blue" ).gameObject;
	}
}
