/*
 * Turns desktop input into angle changes on the plane controller: the horizontal axis in Update,
 * and mouse hover or release on objects tagged "UP" or "Down". Both paths share the two timers,
 * and with MinTime at 0 the timer check passes every frame, so the angle steps once per frame
 * while input is held.
 */
using UnityEngine;

public class EditorInputManager : MonoBehaviour {
	
	private float lastUpTime=0;
	private float lastDownTime=0;
	private float MinTime=0;
	public PlaneController planeController;
	
	void Update () {
		///<summary>
		///Get Desktop Input
		///</summary>
	
		float x = Input.GetAxis("Horizontal");
		
	
		if (x > 0f) {
			
			if(lastUpTime>=MinTime){
					planeController.setAngle(Constants.ANGLE_INCREMENT);	
				lastUpTime=0f;
				}
			lastUpTime+=Time.deltaTime;
	    } else if(x < 0f){
			
			if(lastDownTime>=MinTime){
				planeController.setAngle(-Constants.ANGLE_INCREMENT);	
							lastDownTime=0f;
				
			}
			lastDownTime+=Time.deltaTime;
		
		}else{

			lastUpTime=MinTime;
			lastDownTime=MinTime;
		}
		
     
		
	}
	

	
	void OnMouseUp(){
	
		
		
		if(Constants.isAndroidBuild){
			return;
		}
		
		if(gameObject.CompareTag("UP")){
		
			// Below 40 FPS the hover handler does nothing, so the single step of 15 comes only on
			// release; at 40 FPS or above, OnMouseOver does the stepping instead.
			if(Constants.CURRENT_FPS<40){
			planeController.setAngle(15);
			}
			lastUpTime=MinTime;
		}else if(gameObject.CompareTag("Down")){
			if(Constants.CURRENT_FPS<40){
			planeController.setAngle(-15);	
			}
			lastDownTime=MinTime;
		}
	}
	void OnMouseOver(){
		if(Constants.isAndroidBuild){
			return;
		}
		if(Constants.CURRENT_FPS>=40){
		if(gameObject.CompareTag("UP")){
			if(lastUpTime>=MinTime){
					planeController.setAngle(15);	
				lastUpTime=0f;
				}
			lastUpTime+=Time.deltaTime;
		} else if(gameObject.CompareTag("Down")){
			if(lastDownTime>=MinTime){
				planeController.setAngle(-15);	
							lastDownTime=0f;
				
			}
			lastDownTime+=Time.deltaTime;
		}
		}
	}
		
	
}
