/*
 * Each particle hit shrinks startSize by 2 per second of frame time. At 1 or below, the patch
 * switches to layer 29 and stops.
 */
using UnityEngine;

public class FirePatch : MonoBehaviour {
	
	ParticleSystem ps;
	
	// Use this for initialization
	void Start () {
		Arrow.target = transform;
		ps = gameObject.GetComponent<ParticleSystem>();
	}
	
	void OnParticleCollision(GameObject col){ 
		ps.startSize -= 2f*Time.deltaTime;
		if(ps.startSize<=1){
			gameObject.layer = 29;
			ps.Stop();
		}
	}
}
