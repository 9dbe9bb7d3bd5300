/*
 * Shows the English label for language 0 and the Chinese one for language 1, refreshing at start,
 * on enable and on each languageEvent.
 */
using UnityEngine;

public class LanguageLabel : MonoBehaviour {
	public GameObject enLabel;
	public GameObject cnLabel;
	// Use this for initialization
	void Start () {
		OnUpdate ( Data.self.CurrentLanguage );
	}

	void OnEnable(){
		Data.languageEvent += OnUpdate;
		// Data.self may not exist yet the first time this enables; Start applies the language
		// later in that case.
		if( Data.self ) OnUpdate ( Data.self.CurrentLanguage );
	}

	void OnDisable(){
		Data.languageEvent -= OnUpdate;
	}

	void OnUpdate( int val ){
		enLabel.SetActive( val == 0 );
		cnLabel.SetActive( val == 1 );
	}
}
