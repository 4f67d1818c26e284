/*
 * Runs a level's checkpoint sequence. Every checkpoint starts hidden, and each NextCheckPoint call
 * reveals the next one and points the arrow at it. Once all are used, the win is recorded,
 * progress is unlocked and the win scene loads.
 */
using UnityEngine;

public class CheckPointGroup : MonoBehaviour {
	public GameObject[] cps;
	public int cpNum;
	void Start () {
		GameObject.Find("Hospital").GetComponent<DropOff>().cpGroup = this;
		for(int i=0;i<cps.Length;i++){
			cps[i].SetActive(false);
		}
	}
	
	public void NextCheckPoint(){
		if(GameObject.Find("ButNozzle"))
			GameObject.Find("ButNozzle").SetActive(false);
		if(cpNum>=cps.Length){
			GotAllCivs();
		}else{
			cps[cpNum].SetActive(true);
			Arrow.target = cps[cpNum].transform;
			cpNum++;
		}
	}
	
	public void GotAllCivs(){
		if(cps.Length == 3){
		}
		GameData.win = true;
		// Winning the highest unlocked level opens the next one.
		if(GameData.currentLevel == GameData.totalLevel){
			GameData.totalLevel++;
			PlayerPrefs.SetInt("TotalLevel", GameData.totalLevel);
		}
		GameObject.Find("CarAmbulance").rigidbody.isKinematic = true;
		// Stars come from HUD.timer over HUD.totalTimer, cast to float first. For example, 40 of
		// 120 gives exactly 1 star, while 41 gives ceil(1.025) = 2.
		float grade = (float)HUD.timer/HUD.totalTimer;
		Level.stars = Mathf.CeilToInt(grade*3);
		
		if(GameObject.Find("UI Root")){
			GameObject.Find("UI Root").SetActive(false);
		}
		GameObject.Find("Main Camera").camera.enabled = true;
		Application.LoadLevelAdditive("Scene_Win");
	}
}
