/*
 * Finds the label tagged StarCount at start and shows totalStars on it.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public UILabel starCount;
	public int totalStars = 3;
	void Start () {
		starCount=GameObject.FindGameObjectWithTag("StarCount").GetComponent<UILabel>();
		upDateStarCount();
	}

	public void upDateStarCount () {
		starCount.text=""+totalStars;
	}
	
}
