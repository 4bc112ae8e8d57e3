/*
 * Each frame, checks touches: one that ends over Retry reloads the gameplay scene, and one that
 * ends over Next also advances the shared level counter.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GUITexture Retry;
	public GUITexture Next;

	void Update () {
		foreach (Touch t in Input.touches){
			if(Retry!=null && Retry.HitTest(t.position) && t.phase == TouchPhase.Ended){
				Application.LoadLevel("GamePlaySceneplane");
			}
			else if(Next!=null && Next.HitTest(t.position) && t.phase == TouchPhase.Ended){
				Constants.CURRENT_LEVEL++;
				Application.LoadLevel("GamePlaySceneplane");
			}
		}

	}
	
	void OnMouseUp(){
		
	}
}
