// Stand-in for AutoCam, the follow camera of the engine's standard assets: its Update keeps the
// camera on the target.
using UnityEngine;

public class AutoCam : MonoBehaviour {

	Transform target;

	public void SetTarget(Transform newTransform){
		target = newTransform;
	}

	void Update(){
		if(target) transform.position = target.position;
	}
}
