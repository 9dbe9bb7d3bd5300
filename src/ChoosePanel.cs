/*
 * Sets up a pre-run options panel: checking the double-crystal toggle sets
 * Player.self.attribute.Multiplier to 2, and unchecking it sets it back to 1.
 */
using UnityEngine;

public class ChoosePanel : MonoBehaviour
{
	public UILabel reviveLabel;
	public UILabel colorCrystalLabel;
	public UILabel doubleCrystalLabel;
	public Collider reviveCollider;
	public Collider colorCrystalCollider;
	public Collider doubleCrystalCollider;
	public UICheckbox skipAnimationCheckBox;

	void OnEnable(){
	       
	}

	void OnSelectRevive(bool _checked)
	{ 
	  
	}

	void OnSelectDoubleCrystal(bool _checked){
		Player.self.attribute.Multiplier = _checked? 2 : 1;
	}
	void OnSkipAnimationChecked(bool _checked)
	{
	   
	}
}
