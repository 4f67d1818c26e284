/*
 * Sets up the airport scene: applies render settings and additively loads the level numbered
 * GameData.currentLevel. Half a second later it hides the hospital, ambulance and loading screen.
 * SwitchToAmb swaps the truck for the ambulance and retargets the camera.
 */
using UnityEngine;
using System.Collections;

public class Director : MonoBehaviour {
	
	public GameObject fireTruck;
	public GameObject ambulance;
	public AutoCam camFollow;
	public Color amb;
	public GameObject menuLoad;
	
	void Awake(){
		RenderSettings.ambientLight = amb;
		Shader.WarmupAllShaders();
		Application.targetFrameRate = 60;
		
	}
	
	// Use this for initialization
	void Start () {
		PreLoadTextures();
		
		GameData.win = false;
		
		menuLoad.SetActive(true);
		
		Application.LoadLevelAdditive("Level"+GameData.currentLevel);
		
		StartCoroutine(Begin());
	}
	
	IEnumerator Begin(){
		// The delay lets the loaded level's scripts find "Hospital" while it is still active.
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Hospital").SetActive(false);
		ambulance.SetActive(false);
		menuLoad.SetActive(false);
	}
	
	public void SwitchToAmb(){
		fireTruck.SetActive(false);
		ambulance.SetActive(true);
		camFollow.SetTarget(ambulance.transform);
		GameObject.Find("HUD").SendMessage("ToggleHose");
		GameObject.Find("hose").SetActive(false);
	}
	
	void PreLoadTextures(){
	}
	
}
