/*
 * Stores a PlayerPrefs flag at startup, then, two frames later, initializes the ad singleton and
 * loads one interstitial ad.
 */
using UnityEngine;

public class ShowAds : MonoBehaviour
{
	int tim;
	bool StartAds;
	void Start(){
		PlayerPrefs.SetInt("ShowAdsBool",2);
		StartAds = true;
	}

	void Update(){
		if (StartAds == true) {
			tim += 1;
			// Runs on the second Update after Start; clearing StartAds stops it from running
			// again.
			if (tim == 2) {
				tim = 0;
				StartAds = false;
				AdmobAd.Instance ().Init("YOUR_ADMOB_AD_UNIT_ID");
				AdmobAd.Instance ().LoadInterstitialAd ();
			}
		}
	}

}
