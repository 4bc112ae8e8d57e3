/*
 * Pages through drawArray one panel at a time: each switch hides the panel at drawId, shows its
 * neighbour and hides the left or right button at either end.
 */
using UnityEngine;

public class LevelDrawController : MonoBehaviour {
	public static LevelDrawController instance;
	public int drawId=0;
	 public GameObject[] drawArray;
	public GameObject leftBtn,rightBtn;
	
	void Awake () {
		instance=this;
		
	}

	void Start () {
		// With drawId at its default 0, there is nothing to the left.
		leftBtn.SetActive(false);
	}

	public void switchDrawLeft(){
		if(drawId>0){
			drawArray[drawId].SetActive(false);
			drawArray[drawId-1].SetActive(true);
			drawId--;
			rightBtn.SetActive(true);
			if(drawId==0){
				leftBtn.SetActive(false);
			}
		}
	}
	
	public void switchDrawRight(){
		if(drawId<drawArray.Length-1){
			drawArray[drawId].SetActive(false);
			drawArray[drawId+1].SetActive(true);
			drawId++;
			leftBtn.SetActive(true);
			if(drawId==drawArray.Length-1){
				rightBtn.SetActive(false);
			}
		}
	}
}
