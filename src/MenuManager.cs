/*
 * Runs the game's screens as states. Each state id indexes MenusList, and setNextMenu shows only
 * that menu, does the work for that state, then always unpauses. The state work includes unlocking
 * a level, clearing the level objects, or starting play. Pausing sets Time.timeScale to 0 and
 * shows the pause menu. Escape and app backgrounding lead to pausing, going back, or quitting.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public GameObject[] MenusList;
	public const int MAIN_MENU = 0;
	public const int LEVEL_SELECTION_MENU = 1;
	public const int GAME_PLAY = 2;
	public const int LEVEL_COMPLETE = 3;
	public const int LEVEL_FAIL = 4;
	/// <summary>
	/// This is static and shared with other scripts. Start resets it to MAIN_MENU.
	/// </summary>
	public static int CURRENT_STATE = 0;
	public GameObject player;
	public GameObject gameManager;
	public GameObject pauseMenu;
	void Start () {
		CURRENT_STATE = 0;
		// Only index 0 is activated here; the other menus keep their scene state until the first
		// setNextMenu.
		MenusList [CURRENT_STATE].SetActive (true);
		
	}

	public void PauseGame(bool isPause){

		if(isPause){
			Time.timeScale =0;
			pauseMenu.SetActive(true);
		}	
		else{
			Time.timeScale =1;
			pauseMenu.SetActive(false);

		}
	}

	public void setNextMenu(int state){
		CURRENT_STATE = state;
		// This call must come after CURRENT_STATE is set, because it compares each index against
		// the static value.
		switchOffOnAllMenus ();

		switch(state){
		case MenuManager.LEVEL_COMPLETE:
			// Unlocks a level only when the cleared level is the highest reached: with max 5 and
			// current 5 the max becomes 6, but replaying level 3 changes nothing.
			if(PlayerPrefManager.GetMaxLevelNumber() == Constants.CURRENT_LEVEL){
				PlayerPrefManager.SetMaxLevelNumber(PlayerPrefManager.GetMaxLevelNumber() +1);
			}
			Constants.PlaySound(SoundManager.LEVEL_COMPLETE_SOUND);
			break;
		case MenuManager.LEVEL_FAIL:
			CleareAsset();
			Constants.PlaySound(SoundManager.LEVEL_FAIL_SOUND);
			break;
		case MenuManager.MAIN_MENU:
			CleareAsset();
			break;
		case MenuManager.LEVEL_SELECTION_MENU:
			AdsManager.instance.RequestInterstitial();
			break;
		case MenuManager.GAME_PLAY:
			CleareAsset();
			player.SetActive(true);
			gameManager.SetActive(true);
			gameManager.GetComponent<GameManager>().initLevel();
			// The shared flags are reset after initLevel, so the new level starts with no
			// collision.
			Constants.IS_COLLIDED = false;
			Constants.IS_GAME_STARTED = true;
			break;
		}
		// Every transition unpauses, setting timeScale back to 1 and hiding the pause menu.
		PauseGame (false);
	}


	public void CleareAsset(){
		player.SetActive(false);
		GameObject levelManager = GameObject.FindGameObjectWithTag("LevelManager");
		
		if(levelManager){
			GameObject.Destroy(levelManager);
		}
	}

	void OnApplicationPause(bool isPause){
		// Backgrounding the app pauses only during play.
		if(isPause && CURRENT_STATE == MenuManager.GAME_PLAY)
			PauseGame(true);
	}

	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			// Escape does nothing in LEVEL_COMPLETE or LEVEL_FAIL.
			switch(CURRENT_STATE){
				case MenuManager.MAIN_MENU:
					Application.Quit();
					break;
				case MenuManager.LEVEL_SELECTION_MENU:
					setNextMenu(MenuManager.MAIN_MENU);
					break;
				case MenuManager.GAME_PLAY:
					PauseGame(true);
					break;
			}
			
			
			
			
			
		}
	}
	
	void switchOffOnAllMenus(){
		
		
		// If a state id has no entry in MenusList, every menu ends up hidden.
		for(int i=0; i< MenusList.Length; i++)
		{
			if(MenuManager.CURRENT_STATE == i){
				MenusList[i].SetActive(true);
			}
			else{
				MenusList[i].SetActive(false);
				
				
			}
		
		
		} // end of for
	}
}
