// The scenes, built in code as the engine would load them from its scene files, with the buttons'
// wiring and the stand-in for Success's animation (see ../README.md).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each builder creates a scene's objects directly, with the fields and button wiring the scripts
/// read. Engine.Load runs a builder by the name in Engine.scenes.
/// </summary>
public static class Scenes {

	/// <summary>What a click on each button calls, as its NGUI onClick would.</summary>
	public static Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

	/// <summary>
	/// Must run before any LoadLevel, because a name missing from Engine.scenes is only logged by
	/// Engine.Load.
	/// </summary>
	public static void Register(){
		Engine.scenes["Scene_Title"] = Title;
		Engine.scenes["Scene_Airport"] = Airport;
		Engine.scenes["Scene_Win"] = () => Result(true);
		Engine.scenes["Scene_Fail"] = () => Result(false);
		for(int n = 1; n <= 15; n++){
			// Copies n so that each lambda keeps its own level. Capturing the loop variable itself
			// would hand every lambda its final value, 16.
			int num = n;
			Engine.scenes["Level" + n] = () => Level(num);
		}
	}

	static GameObject Obj(string name, GameObject parent = null){
		GameObject g = new GameObject(name);
		// Without a parent the object sits at the root. With one, it is active in the hierarchy
		// only while that parent is active.
		if(parent) g.transform.parent = parent.transform;
		return g;
	}

	static T Obj<T>(string name, GameObject parent = null) where T : Component, new(){
		return Obj(name, parent).AddComponent<T>();
	}

	static GameObject Hidden(GameObject g){
		// Behaviours on an inactive object are not awoken or started until it is shown.
		g.SetActive(false);
		return g;
	}

	static Action Send(GameObject target, string method){
		// The receiver is looked up at click time, and SendMessage logs when nothing on the target
		// has the method.
		return () => target.SendMessage(method);
	}

	static UIButton Button(GameObject button, Action click){
		// Host.Click finds the action by this object. The UIButton is returned so its isEnabled
		// can be changed later, as with hud.butSpray.
		clicks[button] = click;
		return button.AddComponent<UIButton>();
	}

	static void Title(){
		Obj<GameData>("GameData");
		Obj<ShowAds>("ShowAds");
		Obj<GooglePlayAPI>("GooglePlayAPI");
		GameObject loading = Hidden(Obj("Loading"));
		MenuTitle title = Obj<MenuTitle>("MenuTitle");
		GameObject t = title.gameObject;
		title.loading = loading;
		Button(Obj("Play", t), Send(t, "PlayGame"));
		Button(Obj("Achievements", t), Send(t, "ShowAchv"));
		Button(Obj("Leaderboards", t), Send(t, "ShowLeader"));
		Button(Obj("MoreGames", t), Send(t, "GoToPlayStore"));
		title.menuLevels = Obj<MenuLevels>("MenuLevels");
		GameObject levels = title.menuLevels.gameObject;
		title.menuLevels.loading = loading;
		for(int n = 1; n <= 15; n++){
			ButtonLevel level = Obj<ButtonLevel>("Level" + n, levels);
			level.levelNum = n;
			level.butLabel = level.gameObject.AddComponent<UILabel>();
			// The combined delegate sends LoadLevel to the button first and then ShowLoad to the
			// title.
			Button(level.gameObject, Send(level.gameObject, "LoadLevel") + Send(t, "ShowLoad"));
		}
		Button(Obj("Back", levels), Send(levels, "HideMenu"));
	}

	static void Airport(){
		GameObject car = Obj("Car");
		car.AddComponent<Rigidbody>();
		GameObject fireTruck = Obj<Collider>("FireTruck", car).gameObject;
		// Host.Arrive looks for a layer-20 collider under the vehicle, so each vehicle carries one
		// as a child.
		fireTruck.layer = 20;
		GameObject ambulance = Obj("CarAmbulance");
		ambulance.AddComponent<Rigidbody>();
		Obj<Collider>("Ambulance", ambulance).gameObject.layer = 20;
		Camera camera = Obj<Camera>("Main Camera");
		Director director = Obj<Director>("Director");
		director.camFollow = camera.gameObject.AddComponent<AutoCam>();
		director.camFollow.SetTarget(car.transform);
		director.fireTruck = fireTruck;
		director.ambulance = ambulance;
		director.menuLoad = Obj("MenuLoad");
		Obj<Arrow>("Arrow");
		Sprayer sprayer = Obj<Sprayer>("hose");
		// Host.Spray finds this child by name, and only while it is active.
		GameObject water = Obj("Water", sprayer.gameObject);
		GameObject camSpray = Obj<Camera>("CamSpray").gameObject;
		GameObject ui = Obj("UI Root");
		HUD hud = Obj<HUD>("HUD");
		GameObject h = hud.gameObject;
		hud.txt_timer = Obj<UILabel>("Timer", ui);
		hud.txt_rescue = Obj<UILabel>("Rescue", ui);
		hud.loading = Hidden(Obj("Loading", ui));
		hud.UICar = Obj("UICar", ui);
		hud.butSpray = Button(Obj("ButNozzle", hud.UICar), Send(h, "ToggleHose"));
		Button(Obj("Retry", hud.UICar), Send(h, "RetryLevel"));
		Button(Obj("Menu", hud.UICar), Send(h, "BackToMenu"));
		Button(Obj("Store", hud.UICar), Send(h, "GoToPlayStore"));
		hud.UISpray = Obj("HUDSpray", ui);
		Button(Obj("ButDrive", hud.UISpray), Send(h, "ToggleHose"));
		hud.sfx_beep = Obj<AudioSource>("sfx_beep", h);
		hud.sfx_dropoff = Obj<AudioSource>("sfx_dropoff", h);
		hud.camSpray = camSpray;
		hud.water = water;
		hud.car = car;
		hud.sprayer = sprayer;
	}

	static void Level(int num){
		DropOff hospital = Obj<DropOff>("Hospital");
		hospital.isHospital = true;
		hospital.gameObject.AddComponent<AudioSource>();
		// A level has min(num, 3) civilians and fires: Level2 builds 2 of each, while Level7 and
		// Level12 build 3.
		int k = Math.Min(num, 3);
		CheckPointGroup group = Obj<CheckPointGroup>("CheckPointGroup");
		group.cps = new GameObject[k];
		for(int i = 0; i < k; i++){
			group.cps[i] = Obj<DropOff>("Civilian" + (i + 1), group.gameObject).gameObject;
		}
		Level level = Obj<Level>("Level");
		level.fires = new FireGroup[k];
		for(int i = 0; i < k; i++){
			level.fires[i] = Obj<FireGroup>("Fire" + (i + 1), level.gameObject);
			for(int j = 1; j <= 2; j++){
				GameObject patch = Obj("Patch" + j, level.fires[i].gameObject);
				// Every patch starts at size 3. The spraying test expects size 2 after half a
				// second of water.
				patch.AddComponent<ParticleSystem>().startSize = 3;
				patch.AddComponent<FirePatch>();
			}
			// Each fire is built inactive, so nothing shows until a script activates it.
			Hidden(level.fires[i].gameObject);
		}
	}

	static void Result(bool win){
		MenuFail menu = Obj<MenuFail>("MenuFail");
		GameObject m = menu.gameObject;
		menu.music = Obj<AudioSource>("music", m);
		menu.sfx_success = Obj<AudioSource>("sfx_success", m);
		menu.success = Obj("Success", m);
		menu.success.AddComponent<SuccessAnimation>().menu = m;
		menu.star1 = Hidden(Obj("Star1", menu.success));
		menu.star2 = Hidden(Obj("Star2", menu.success));
		menu.star3 = Hidden(Obj("Star3", menu.success));
		// Hidden, so SuccessAnimation.Start runs only in the first frame after something shows
		// Success.
		Hidden(menu.success);
		menu.buttons = Obj("Buttons", m);
		// Only a won result gets a Next button, and the failure test checks that it is absent.
		if(win) Button(Obj("Next", menu.buttons), Send(m, "NextLevel"));
		Button(Obj("Retry", menu.buttons), Send(m, "RetryLevel"));
		Button(Obj("Menu", menu.buttons), Send(m, "BackToMenu"));
		Button(Obj("Store", menu.buttons), Send(m, "GoToPlayStore"));
	}
}

/// <summary>Plays the part of Success's animation: when it starts, its events call MenuFail.</summary>
public class SuccessAnimation : MonoBehaviour {

	public GameObject menu;

	void Start(){
		// SetStars goes before ShowButtons, in that order, as the animation's events would call
		// them.
		menu.SendMessage("SetStars");
		menu.SendMessage("ShowButtons");
	}
}
