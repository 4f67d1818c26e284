// The engine's part for the scripts of src/: starts the game and plays the player's actions, one
// command a line on standard input (see ../README.md).
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {

	static void Main(){
		Start();
		string line;
		// Stops at the end of input or once Application.Quit has set Engine.quit, so lines after a
		// quit are never played.
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			Play(line);
		}
	}

	/// <summary>Registers the scenes, loads Scene_Title and runs one frame.</summary>
	public static void Start(){
		Engine.quit = false;
		Scenes.Register();
		// LoadLevel only queues the scene, and the frame below builds it at the end of that frame.
		Application.LoadLevel("Scene_Title");
		Engine.Frame();
	}

	/// <summary>Runs a frame, the command, then one frame or the frames that it names.</summary>
	public static void Play(string line){
		// Splits at the first space only, so "arrive Some Name" passes "Some Name" whole.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		// Starts the objects that the last command's loads created before the command acts on
		// them.
		Engine.Frame();
		try {
			switch(words[0]){
			case "click": Click(arg); break;
			// Sixty frames to a second: "wait 0.5" gives 30 frames, and "wait 0" gives none beyond
			// the frame above.
			case "wait": frames = (int)Math.Round(float.Parse(arg) * 60); break;
			case "drive": Drive(float.Parse(arg)); break;
			case "spray":
				Engine.physics = Spray;
				// Spray stays the physics hook through each waited frame and is removed after
				// them.
				goto case "wait";
			case "arrive": Arrive(arg); break;
			case "key": Engine.keyPressed = Enum.Parse<KeyCode>(arg); break;
			case "show": Show(); break;
			}
		} catch(Exception e){
			// A bad argument or a failed lookup is only logged, and the frames still run.
			Debug.Log(e.Message);
		}
		for(int i = 0; i < frames && !Engine.quit; i++){
			Engine.Frame();
		}
		Engine.physics = null;
	}

	static void Click(string name){
		GameObject button = GameObject.Find(name);
		UIButton ui = button ? button.GetComponent<UIButton>() : null;
		if(!ui){
			Debug.Log("no button " + name);
		}else if(!ui.isEnabled){
			Debug.Log(name + " is disabled");
		}else{
			Scenes.clicks[button]();
		}
	}

	static GameObject Vehicle(){
		// Find returns only active objects, so once CarAmbulance is shown it is used instead of
		// Car.
		return GameObject.Find("CarAmbulance") ?? GameObject.Find("Car");
	}

	static void Drive(float speed){
		Rigidbody body = Vehicle().rigidbody;
		if(!body.isKinematic) body.velocity = body.transform.forward * speed;
	}

	static void Spray(){
		GameObject water = GameObject.Find("Water");
		if(!water) return;
		foreach(FirePatch patch in Object.FindObjectsOfType<FirePatch>()){
			if(patch.gameObject.layer != 29) patch.gameObject.SendMessage("OnParticleCollision", water);
		}
	}

	static void Arrive(string name){
		GameObject target = GameObject.Find(name);
		if(!target){
			Debug.Log("no object " + name);
			return;
		}
		Transform vehicle = Vehicle().transform;
		// Passes the target the vehicle's layer-20 child collider, as a trigger would; First
		// throws when there is none.
		target.SendMessage("OnTriggerStay", Object.FindObjectsOfType<Collider>().First(c => c.gameObject.layer == 20 && c.transform.parent == vehicle));
	}

	static void Show(){
		foreach(Transform t in Object.FindObjectsOfType<Transform>()){
			UILabel label = t.GetComponent<UILabel>();
			Debug.Log(t.name + (label ? " \"" + label.text + "\"" + (label.color.Equals(Color.red) ? " red" : "") : ""));
		}
		Debug.Log("arrow -> " + Arrow.target);
	}
}
