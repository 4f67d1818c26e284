/*
 * Runs the in-level HUD. A coroutine counts the shared static timer down once a second, shows it
 * as mm:ss and loads the fail scene additively when it runs out. ToggleHose swaps between driving
 * and spraying by switching cameras, UI panels and the car's physics. Update enables the spray
 * button only while the car is nearly stopped. The static timer and rescue fields are shared with
 * other scripts: rescueTotal must be set before SetRescueNum is sent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HUD : MonoBehaviour {

	public UILabel txt_timer;
	public UILabel txt_rescue;

	public static int totalTimer;
	public static int timer = 0;

	public static int minutes;
	public static int seconds;

	public static string displayTime;

	public static int rescueNum;
	public static int rescueTotal;

	public GameObject loading;

	public AudioSource sfx_beep;
	public AudioSource sfx_dropoff;

	public GameObject camSpray;
	public GameObject water;

	public UIButton butSpray;

	public GameObject UICar;
	public GameObject UISpray;

	public Camera camMain;
	public GameObject car;
	public Sprayer sprayer;

	void Awake(){

		camMain = Camera.main;

	}

	// Use this for initialization
	void Start () {

		camSpray.SetActive (false);
		water.SetActive (false);
		UISpray.SetActive (false);

		GameData.failed = false;
		GameData.inSprayMode = false;
		// Default countdown. SetRescueNum overwrites it for levels below 16.
		timer = 190;

		StartCoroutine(UpdateTime());
	}

	public void ToggleHose(){

		// Entering spray mode makes the car kinematic so it stays still, and disables the main
		// camera so only the spray camera renders.
		if (!GameData.inSprayMode)
		{
			
			//DISABLE ARROW
			if (Arrow.arrow) Arrow.arrow.SetActive(false);
			
			//TURN ON SPRAY MODE
			car.rigidbody.isKinematic = true;

			GameData.inSprayMode = true;
			camSpray.SetActive(true);
			water.SetActive(true);
			UICar.SetActive(false);
			UISpray.SetActive(true);
			camMain.enabled = false;

			sprayer.ResetHose ();

		}
		else
		{

			if (Arrow.arrow) Arrow.arrow.SetActive(true);

			//TURN OFF SPRAY MODE
			car.rigidbody.isKinematic = false;

			GameData.inSprayMode = false;
			water.SetActive(false);
			UICar.SetActive(true);
			UISpray.SetActive(false);
			camSpray.SetActive(false);
			camMain.enabled = true;
		}


	}

	/// <summary>
	/// Picks the time limit by level band: below 6 gets 120 s, below 11 gets 240 s, below 16 gets
	/// 360 s. Level 16 and above keeps the existing timer and totalTimer.
	/// </summary>
	public void SetRescueNum(){

		if (GameData.currentLevel < 6)
		{
			timer = 120;
			totalTimer = 120;
		}
		else if (GameData.currentLevel < 11)
		{
			timer = 240;
			totalTimer = 240;
		}
		else if (GameData.currentLevel < 16)
		{
			timer = 360;
			totalTimer = 360;
		}


		rescueNum = 0;
		txt_rescue.text = rescueNum + "/" + rescueTotal;
	}


	public void Rescue(){
		rescueNum ++;
		sfx_dropoff.Play();

		txt_rescue.text = rescueNum + "/" + rescueTotal;
	}

	Vector3 locVel;


	// Update is called once per frame
	void Update () {

		// Converts the car's velocity into its local space, so z is its forward or backward speed.
		locVel = car.transform.InverseTransformDirection(car.rigidbody.velocity);
		// Spraying is allowed only while that speed is between -2 and 2 inclusive.
		if (locVel.z <= 2 && locVel.z >= -2)
		{
			butSpray.isEnabled = true;
		}
		else
		{
			butSpray.isEnabled = false;
		}


		// Winning halts the countdown, including any pending restart of UpdateTime.
		if (GameData.win) StopAllCoroutines();
	}

	/// <summary>
	/// Each run waits one second, ticks once and then restarts itself by name.
	/// </summary>
	IEnumerator UpdateTime(){
	 
		yield return new WaitForSeconds(1);

		timer --;

		if (timer >= 0)
		{
			SetTime();
		}
		else 
		{
			//TIME UP---- LOAD FAIL
			if (!GameData.failed)
			{
				Application.LoadLevelAdditive("Scene_Fail");
				GameData.failed = true;
			}

		}


		if (!GameData.win || GameData.failed)
		{
			StartCoroutine("UpdateTime");
		}

	}

	void SetTime(){

		// The integer division already floors. For example, timer 125 gives 2 minutes, 5 seconds
		// and "02:05".
		minutes = Mathf.FloorToInt(timer / 60);
		seconds =  	Mathf.FloorToInt(timer - minutes * 60);
		displayTime = String.Format("{0:D2}:{1:D2}", minutes, seconds);

		// For the last ten seconds the label turns red and beeps on every tick.
		if (timer <= 10)
		{
			txt_timer.color = Color.red;
			sfx_beep.Play();
		}
		else 
		{
			txt_timer.color = Color.white;
		}

		txt_timer.text = displayTime;

	}

	public void RetryLevel(){
		loading.SetActive (true);
		Application.LoadLevel("Scene_Airport");
	}

	public void BackToMenu(){

		loading.SetActive (true);
		Application.LoadLevel("Scene_Title");
	}

	public void GoToPlayStore(){
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=WelbeVel");
		
	}
}
