/*
 * Steers the plane from two on-screen buttons on Android builds. OnPress stores each button's
 * press state in isDown (btn_left) or isUp (btn_right). Update then steps the angle by
 * ANGLE_INCREMENT each frame while a flag is set, with up taking priority.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	public PlaneController planeController;
	private float lastUpTime=0;
	private float lastDownTime=0;
	private float MinTime=0;
	public bool isDown=false;
	public bool isUp=false;



	void Start () {
		planeController=FindObjectOfType(typeof(PlaneController)) as PlaneController;
	}
		

	void OnEnable(){
		isDown=false;
		isUp=false;
	}
	void OnApplicationPause(bool isPause){
		if(isPause && MenuManager.CURRENT_STATE==MenuManager.GAME_PLAY){
			isDown=false;
			isUp=false;
		}
	}
	void Update () {
		// While IS_COLLIDED holds, both flags are cleared every frame, so holding a button no
		// longer steers; enabling the component and pausing during gameplay clear them too.
		if(Constants.IS_COLLIDED){
			isDown=false;
			isUp=false;
		}
		
		
		if(Constants.isAndroidBuild){
		if(isUp){
			if(lastUpTime>=MinTime){
					planeController.setAngle(Constants.ANGLE_INCREMENT);	
				lastUpTime=0f;
				}
			lastUpTime+=Time.deltaTime;
		} else if(isDown){
			if(lastDownTime>=MinTime){
				planeController.setAngle(-Constants.ANGLE_INCREMENT);	
							lastDownTime=0f;
				
			}
			lastDownTime+=Time.deltaTime;
		}
		}
		
	}
	///<summary>
	///Called to move plane up or down by left and right click
	///</summary>
	///<params>
	///Click btn event flag
	///</params>
	public void OnPress(bool isPressed){
	
		if(gameObject.name.Equals("btn_left")){
			
			isDown=isPressed;
		}
		if(gameObject.name.Equals("btn_right")){
			
			isUp=isPressed;
		}
	}	
}
