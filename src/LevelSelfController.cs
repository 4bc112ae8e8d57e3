/*
 * Acts as a level-select button. Levels up to the saved maximum show unlocked, while the others
 * keep the lock sprite and have their UIImageButton disabled. Clicking an unlocked level sets
 * CURRENT_LEVEL and switches to gameplay.
 */
using UnityEngine;

public class LevelSelfController : MonoBehaviour {
	public GameObject  lockSprite;
	public int levelId;

	UILabel uILabel;

	void OnEnable () {
		uILabel=gameObject.GetComponentInChildren<UILabel>();
		if(levelId<=PlayerPrefManager.GetMaxLevelNumber()){
		 lockSprite.SetActive(false);
		}else{
			gameObject.GetComponent<UIImageButton>().enabled=false;
		}
		if(uILabel){
			uILabel.text=levelId+"";
		}
	}

	public void OnClick(){
		if(levelId<=PlayerPrefManager.GetMaxLevelNumber()){
				Constants.CURRENT_LEVEL=levelId;
			Constants.SwitchMenu(MenuManager.GAME_PLAY);
		}
			
	}
}
