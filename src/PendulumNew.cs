/*
 * Swings the object about its forward axis between +angle and -angle, using elapsed time in a sine
 * mapped to 0..1 as the Lerp weight. At time 0 the weight is 1, so unless activateR or activateL
 * is set, the timer reset on each step holds the object at -angle.
 */
using UnityEngine;

public class PendulumNew : MonoBehaviour {
	 public float angle=30.0f;
	 public float speed=1.5f;   // frequency of work

	 private Quaternion qStart;
	 private Quaternion qEnd;
	 private float startTime;
	 private float Distance=30f;
public bool activateR=false;
public bool activateL=false;
GameObject player;
	
	 void Start() {
		  qStart = Quaternion.AngleAxis(    angle, Vector3.forward );
		  qEnd   = Quaternion.AngleAxis( -angle, Vector3.forward ); 
	 }

	 void FixedUpdate() {
		 if(player==null){
			player=GameObject.FindGameObjectWithTag("Player");
		}
		startTime+=Time.deltaTime;
		transform.rotation = Quaternion.Lerp( qStart, qEnd, ( Mathf.Sin( startTime * speed + Mathf.PI/2 ) + 1 )/2    );
		 if(!activateR && !activateL){
			 resetTimer();
		 }

	 }
	 void resetTimer(){
		 startTime=0;
	 }
}
