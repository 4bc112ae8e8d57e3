/*
 * Drops fireballs in two ways. The first trigger entry enables gravity on each preset rigidbody in
 * turn, one every timeDelay seconds, through chained Invoke calls. With isRandom set, FixedUpdate
 * pulls a pooled "fireBall" every timeToThrow seconds.
 */
using UnityEngine;

public class FireBallManager : MonoBehaviour {
	public int radius;
	public float timeToThrow;
	public bool  isRandom;

	public Rigidbody[] fireBallContainer;
	public float timeDelay;
	private int  counter;
	float lastTime;
	GameObject player;
	void OnTriggerEnter(Collider collider){
			
		if(counter==0 && fireBallContainer!=null){
			fireBallContainer[0].useGravity=true;
		counter++;
	Invoke("ActivateFireBall",timeDelay);
		
		}
	}
	void ActivateFireBall(){
		if(counter<fireBallContainer.Length){
			fireBallContainer[counter].useGravity=true;
		counter++;
		Invoke("ActivateFireBall",timeDelay);
		}
	}
	void FixedUpdate () {
		///Automatic control of spawn fire of balls
		if(isRandom){
		if(player==null){
			player=GameObject.FindGameObjectWithTag("Player");
		}
		lastTime+=Time.deltaTime;
		if(lastTime>timeToThrow){
			lastTime=0;
		GameObject go=ObjectPool.instance.GetObjectForType("fireBall",true);
		if(go && player){
			// Spawn x falls between the player's x and radius units beyond it; height and depth
			// are fixed.
			go.transform.position=new Vector3(Random.Range(player.transform.position.x,player.transform.position.x+radius),22f,9f);
		}

		}
		}
	}
}
