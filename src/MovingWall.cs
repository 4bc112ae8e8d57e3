/*
 * Moves the wall vertically by speed each frame, flipping direction at MinY or above MaxY, and
 * stops it for good once it hits the Floor.
 */
using UnityEngine;

public class MovingWall : MonoBehaviour {
	public float startY;

	public float speed=0.2f;
	public float MaxY=22f;
	public float MinY=16f;
	
void Start () {
		

	}
	
	void Update () {
		transform.position=new Vector3(transform.position.x,transform.position.y+speed,transform.position.z);
		if(transform.position.y<=MinY){
			speed=speed*-1;
		}
		else if(transform.position.y>MaxY){
			speed=speed*-1;
		}

	}

 void OnCollisionEnter(Collision collision){
		Debug.Log("..................");
		if(collision.collider.CompareTag("Floor")){
			speed=0;
		}
		

		}

}
