/*
 * Sets up the result overlay once its scene has loaded. It freezes the car, hides the HUD objects
 * and the buttons, then shows the success object after half a second. SetStars, ShowButtons and
 * the navigation methods are public entry points that are called from outside this script.
 */
using UnityEngine;
using System.Collections;

public class MenuFail : MonoBehaviour {

	public GameObject success;
	public GameObject buttons;
	public AudioSource music;
	public AudioSource sfx_success;

	public GameObject star1;
	public GameObject star2;
	public GameObject star3;


	// Use this for initialization
	void Start () {
	
		GameObject.Find("Car").rigidbody.isKinematic = true;
		GameObject.Find("HUD").SetActive(false);

		if (GameObject.Find("HUDSpray"))  GameObject.Find("HUDSpray").SetActive(false);
		if (GameObject.Find("UICar")) GameObject.Find("UICar").SetActive(false);

		
		buttons.SetActive(false);
		
		StartCoroutine(PlayScene());

	}

	public IEnumerator PlayScene(){

		yield return new WaitForSeconds(0.5f);
		success.SetActive(true);
	}

	/// <summary>
	/// Lights the first Level.stars star objects. Any value other than 1, 2 or 3 lights none.
	/// </summary>
	public void SetStars(){
		
		if (Level.stars == 3)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
		}
		
		if (Level.stars == 2)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			
		}
		
		if (Level.stars == 1)
		{
			star1.SetActive(true);
			
		}
		
	}
	
	public void ShowButtons(){
		buttons.SetActive(true);
	}

	/// <summary>
	/// Advances the level counter before reloading the level scene, so the next load uses the new
	/// level's settings.
	/// </summary>
	public void NextLevel(){
		GameData.currentLevel ++;
		Application.LoadLevel("Scene_Airport");
	}

	public void RetryLevel(){
		Application.LoadLevel("Scene_Airport");
	}

	public void BackToMenu(){
		Application.LoadLevel("Scene_Title");
		
	}

	public void GoToPlayStore(){
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=WelbeVel");
		
	}
}
