// Stand-in for the game's ad service: it shows no ad, it only says that an interstitial was asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public static AdsManager instance;

	void Awake () {
		instance = this;
	}

	public void RequestInterstitial () {
		Debug.Log("ads: interstitial requested");
	}
}
