using UnityEngine;

///<summary>
///This game manager is resposnible for level instantiation
///</summary>

public class GameManager : MonoBehaviour {
	///<summary>
	///keep all level prefabs in this array (by array id)
	///</summary>

	public GameObject[] Levels;
	public UILabel levelNo;




	public GameObject tutorialText;
	
	void Start () {
	
	}



	
	/// <summary>
	/// CURRENT_LEVEL is 1-based: level 1 loads Levels[0].
	/// </summary>
	public void initLevel () {
		Instantiate(Levels[Constants.CURRENT_LEVEL-1],new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f));
		levelNo.text="Level "+Constants.CURRENT_LEVEL;
	// The tutorial text shows only on level 1 and hides after 5 seconds.
	if(Constants.CURRENT_LEVEL<2){
		tutorialText.SetActive(true);
		Invoke("hideTutorialText",5f);
	}
	
	
	}
	void hideTutorialText(){
		tutorialText.SetActive(false);
	}
	
}
