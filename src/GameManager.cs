using UnityEngine;
using GoogleMobileAds.Sample;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public bool playing3D;
	public GoogleMobileAdsDemoScript adsScript;

	void Awake() {
		Instance = this;
	}

	// Shows the interstitial one time in n.
	public void random(int n) {
		if (Random.Range(0, n) == 0) {
			adsScript.ShowInterstitial();
		}
	}
}
