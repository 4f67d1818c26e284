using UnityEngine;

/// <summary>
/// Points this object at whichever fire, drop-off or checkpoint last set the static target.
/// </summary>
public class Arrow : MonoBehaviour {

	public static GameObject arrow;
	public static Transform target;
	
	private Transform tf;
	
	// Use this for initialization
	void Awake () {
		tf = transform;
		arrow = GameObject.Find("Arrow");
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The target stays null until a fire patch, drop-off or checkpoint sets it.
		if(target){
			tf.LookAt(target);
		}
	}
}
