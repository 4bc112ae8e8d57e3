/*
 * Hides a collectible's sprite once the shared collision flag is set. When it is collected, it
 * shows a firework for one second and marks itself collected.
 */
using UnityEngine;
using System.Collections;

public class LevelStars : MonoBehaviour {

	public bool isCollected;
	public GameObject firework;
	public bool isExitPoint = false;

	void Update(){
		if(Constants.IS_COLLIDED && !isExitPoint){
			SpriteRenderer render = gameObject.GetComponentInParent<SpriteRenderer>();
			
			if(render)
				render.enabled = false;
		}
	}

	public void setFireWorks(){
		// Exit points hide their own renderer. Other collectibles hide the nearest SpriteRenderer
		// found through the parent lookup.
		if(isExitPoint)
			gameObject.renderer.enabled = false;
		else{
			SpriteRenderer render = gameObject.GetComponentInParent<SpriteRenderer>();
			
			if(render)
				render.enabled = false;
		}


		firework.SetActive(true);
		isCollected = true;
		StartCoroutine(waitForFireWork());
	}

	IEnumerator waitForFireWork(){
		// WaitForSeconds uses scaled time, so the firework stays on while Time.timeScale is 0.
		yield return new WaitForSeconds(1.0f);
		firework.SetActive(false);

	}

}
