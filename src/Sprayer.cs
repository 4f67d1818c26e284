using UnityEngine;

public class Sprayer : MonoBehaviour {

	Vector3 startForward;

	// Keeps where the hose points when its scene starts.
	void Awake(){
		startForward = transform.forward;
	}

	public void ResetHose(){
		transform.forward = startForward;
	}
}
