// Stand-in for the Unity engine, which cannot be had here: only the members that src/ and example/
// call, with the engine's frame loop, coroutines, SendMessage and scene loading (see ../README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o){
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public override string ToString(){
			return name;
		}

		/// <summary>
		/// Unlike Unity, which clones any Object with its children and full transform, this stub
		/// takes only a GameObject and copies its position and its non-transform components,
		/// without children.
		/// </summary>
		public static Object Instantiate(Object original){
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.transform.position = from.transform.position;
			foreach(Component c in from.components.Skip(1)){
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if(clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		/// <summary>The components of type T on the objects active in the hierarchy, in load order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public int layer;
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Unity also sends OnEnable and OnDisable here; this stub only runs Awake on behaviours
		/// not yet awoken, or drops the coroutines of objects now inactive.
		/// </summary>
		public void SetActive(bool value){
			active = value;
			if(value){
				Engine.Awake();
			}else{
				Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Unity also accepts a "/"-separated path here; this stub only matches the whole name.
		/// </summary>
		public static GameObject Find(string name){
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()){
				received |= b.Call(methodName, value);
			}
			if(!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return FindObjectsOfType<T>().Where(c => c.transform.IsChildOf(transform)).ToArray();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Transform parent;

		public void LookAt(Transform target){
			Vector3 to = target.position - position;
			if(to.magnitude > 0) forward = to.normalized;
		}

		/// <summary>The vector in this transform's frame, whose z is forward and y is up.</summary>
		public Vector3 InverseTransformDirection(Vector3 v){
			// Unity derives this frame from the full rotation; this stub builds it from forward
			// and world up alone, so roll is not kept.
			Vector3 right = Vector3.Cross(Vector3.up, forward).normalized;
			Vector3 up = Vector3.Cross(forward, right);
			return new Vector3(Vector3.Dot(v, right), Vector3.Dot(v, up), Vector3.Dot(v, forward));
		}

		public bool IsChildOf(Transform other){
			return this == other || parent != null && parent.IsChildOf(other);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message){
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine){
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
		}

		public void StartCoroutine(string methodName){
			StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
		}

		public void StopAllCoroutines(){
			Engine.coroutines.RemoveAll(c => c.owner == this);
		}

		MethodInfo Method(string name){
			return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>Calls the method of that name, of any visibility; false when there is none.</summary>
		internal bool Call(string methodName, object value = null){
			MethodInfo m = Method(methodName);
			if(m == null) return false;
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch(TargetInvocationException e){
				Engine.Report(e.InnerException);
			}
			return true;
		}
	}

	class Coroutine {
		public MonoBehaviour owner;
		public IEnumerator routine;
		public int frame;
		public double until;
	}

	/// <summary>
	/// In Unity the physics moves a body by its velocity; nothing in this stub does, so velocity
	/// and isKinematic are only stored for scripts to read.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				// Unity picks the first enabled camera tagged MainCamera; this stub looks up the
				// active object named "Main Camera".
				GameObject g = GameObject.Find("Main Camera");
				Camera c = g ? g.camera : null;
				return c && c.enabled ? c : null;
			}
		}
	}

	public class ParticleSystem : Component {
		public float startSize;
		public bool isPlaying = true;

		public void Stop(){
			isPlaying = false;
		}
	}

	public class AudioSource : Component {
		public void Play(){
			Debug.Log("play " + name);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Dot(Vector3 a, Vector3 b){
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b){
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public enum KeyCode { Escape }

	public static class Mathf {
		public static int FloorToInt(float f){
			return (int)Math.Floor(f);
		}

		public static int CeilToInt(float f){
			return (int)Math.Ceiling(f);
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at a sixtieth of a second, unlike Unity's measured frame time, so timers follow
		/// the frame count exactly.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key){
			return Engine.keyDown == key;
		}
	}

	public static class RenderSettings {
		public static Color ambientLight;
	}

	public static class Shader {
		public static void WarmupAllShaders(){
		}
	}

	/// <summary>Kept in playerprefs.txt in the working directory, a "key=value" a line.</summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";

		static Dictionary<string, string> Read(){
			if(!File.Exists(file)) return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		}

		public static int GetInt(string key, int defaultValue){
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value){
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int targetFrameRate;

		public static void LoadLevel(string name){
			Engine.loads.Add((name, false));
		}

		public static void LoadLevelAdditive(string name){
			Engine.loads.Add((name, true));
		}

		public static void OpenURL(string url){
			Debug.Log("open " + url);
		}

		public static void Quit(){
			Debug.Log("quit");
			// Unity closes the player; this stub only sets Engine.quit, which stops the host's
			// loops.
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's loop, driven by the host: the scenes it registers by name, the key it presses,
	/// its physics for the next frames, and whether the game has quit.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Action physics;
		public static KeyCode? keyPressed;
		public static bool quit;
		internal static KeyCode? keyDown;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(string name, bool additive)> loads = new List<(string name, bool additive)>();
		static int frame;

		static double time { get { return frame / 60.0; } }

		public static void Frame(){
			frame++;
			keyDown = keyPressed;
			keyPressed = null;
			Awake();
			foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()){
				if(!b.started && b.enabled && b.gameObject.activeInHierarchy){
					b.started = true;
					b.Call("Start");
				}
			}
			if(physics != null) physics();
			foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()){
				if(b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
			}
			foreach(Coroutine c in coroutines.ToList()){
				if(coroutines.Contains(c) && c.frame < frame && time >= c.until - 0.0001) Step(c);
			}
			for(; loads.Count > 0; loads.RemoveAt(0)){
				Load(loads[0].name, loads[0].additive);
			}
		}

		static void Load(string name, bool additive){
			if(!scenes.ContainsKey(name)){
				Debug.Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			Debug.Log("load " + name + (additive ? " (additive)" : ""));
			// Unlike Unity, no object survives a single load, because there is no
			// DontDestroyOnLoad, and OnDestroy is never called.
			if(!additive){
				foreach(GameObject g in GameObject.all){
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
				}
				GameObject.all.Clear();
				coroutines.Clear();
			}
			scenes[name]();
			Awake();
		}

		internal static void Awake(){
			foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()){
				if(!b.awoken && b.gameObject.activeInHierarchy){
					b.awoken = true;
					b.Call("Awake");
				}
			}
		}

		internal static void Step(Coroutine c){
			bool more = false;
			try {
				more = c.routine.MoveNext();
			} catch(Exception e){
				Report(e);
			}
			if(!more){
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = frame;
			c.until = time + (wait == null ? 0 : wait.seconds);
		}

		internal static void Report(Exception e){
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}
	}
}
