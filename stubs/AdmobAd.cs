// Stand-in for the AdMob plug-in: no ad is served, so each call only prints a line.
using UnityEngine;

public class AdmobAd {

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance(){
		return instance;
	}

	public void Init(string unitId){
		Debug.Log("AdmobAd: init " + unitId);
	}

	public void LoadInterstitialAd(){
		Debug.Log("AdmobAd: no ad is served");
	}
}
