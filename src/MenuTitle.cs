/*
 * Title screen. It loads the saved TotalLevel (default 1), quits on Escape and routes button
 * presses to Play Games achievements and leaderboards, the level menu and the loading screen.
 */
using UnityEngine;


public class MenuTitle : MonoBehaviour {

	public MenuLevels menuLevels;

	public GameObject loading;


	void Awake(){
		GameData.totalLevel = PlayerPrefs.GetInt("TotalLevel", 1);

	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();	
		}
	}

	public void ShowAchv(){
		PlayGameServices.showAchievements();
	}

	public void ShowLeader(){
		PlayGameServices.showLeaderboards();
	}

	public void PlayGame(){
		print ("PLAY GAME");
		menuLevels.ShowMenu();
	}


	public void GoToPlayStore(){
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=WelbeVel");
		
	}

	/// <summary>
	/// Hides the level menu before showing the loading overlay.
	/// </summary>
	public void ShowLoad(){
		menuLevels.HideMenu();
		loading.SetActive(true);
	}


}
