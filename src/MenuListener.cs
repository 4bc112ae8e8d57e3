/*
 * Handles button clicks by checking the clicked object's name. Navigation buttons pass MenuManager
 * state ids to Constants.SwitchMenu, pause and resume go to the MenuManager found by tag, arrow
 * buttons page the level drawer, and link buttons open URLs from Constants. The sound icon follows
 * the saved sound preference at start and after each toggle.
 */
using UnityEngine;

public class MenuListener : MonoBehaviour {

	public UISprite soundDprite;

	// Use this for initialization
	void Start () {
		// Sets the icon from the stored preference so it is correct before any click.
		switchSoundState ();
	}

	public void OnClick(){
		if(gameObject.name.Equals("btn_play")){
			Constants.SwitchMenu(MenuManager.LEVEL_SELECTION_MENU);
		}else if( this.gameObject.name.Equals("btnSound")){
			// The preference is flipped first, so switchSoundState below reads the new value.
			PlayerPrefManager.SetSoundOnOff();
			SoundManager.instance.SwitchSoundState();
			switchSoundState();
		}else if(this.gameObject.name.Equals("btn_pause")){
			GameObject.FindGameObjectWithTag("MenuManager").GetComponent<MenuManager>().PauseGame(true);
		}else if(this.gameObject.name.Equals("btn_resume")){
			GameObject.FindGameObjectWithTag("MenuManager").GetComponent<MenuManager>().PauseGame(false);
		}else if(this.gameObject.name.Equals("btn_home")){
			Constants.SwitchMenu(MenuManager.MAIN_MENU);
		}else if(this.gameObject.name.Equals("btn_levels")){
			Constants.SwitchMenu(MenuManager.LEVEL_SELECTION_MENU);
		}else if (gameObject.name.Equals("btn_next")){
			// With 20 total levels, clicking next on level 20 goes to level selection instead of
			// starting level 21.
			if(Constants.CURRENT_LEVEL < Constants.TOTAL_LEVELS){
				Constants.CURRENT_LEVEL++;
				Constants.SwitchMenu(MenuManager.GAME_PLAY);
			}else{
				Constants.SwitchMenu(MenuManager.LEVEL_SELECTION_MENU);
			}
		}
		else if(gameObject.name.Equals("btn_restart")){
			
			Constants.SwitchMenu(MenuManager.GAME_PLAY);
		}
		else if(gameObject.name.Equals("btn_left")){
			
			LevelDrawController.instance.switchDrawLeft();
		}
		else if(gameObject.name.Equals("btn_right")){
			
			LevelDrawController.instance.switchDrawRight();
		}
		
		
		// This is a separate if chain, so these names are checked even when a branch above already
		// matched.
		if(gameObject.name.Equals("btn_fb")){
			Application.OpenURL(Constants.FACEBOOK_URL);
		}else if(gameObject.name.Equals("btn_more_games")){
			Application.OpenURL(Constants.OTHER_GAMES_MARKET_URL);
		}else if(gameObject.name.Equals("btn_rate")){
			Application.OpenURL(Constants.GAME_MARKET_URL);
		}
	}


	public void switchSoundState(){
		// Nothing happens when no sprite is assigned.
		if(this.soundDprite){
			if(PlayerPrefManager.GetSoundState()){
				this.soundDprite.spriteName = "Sound_on";
			}else{
				this.soundDprite.spriteName = "Sound_off";
			}

		}
	}

}
