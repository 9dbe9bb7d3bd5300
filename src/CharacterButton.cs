/*
 * Works as a character picker button. A click saves its index, moves the selection frame onto
 * itself, shows only the matching model and rebuilds the player character. On enable, the button
 * whose index was saved repeats that click.
 */
using UnityEngine;

public class CharacterButton : MonoBehaviour {
	public int index;
	public Transform selectTrans;
	public GameObject[] characters;


	void OnClick(){
		Data.self.CharacterIndex = index;
		selectTrans.position = transform.position;
		for( int i = 0; i < characters.Length; i++ ){
			if( i == index ) characters[i].SetActive( true );
			else characters[i].SetActive( false );
		}
		GameManager.self.InitCharacter();
	}

	void OnEnable(){
		if( Data.self.CharacterIndex == index ) OnClick ();
	}
}
