using UnityEngine;

public class FireGroup : MonoBehaviour {
	
	public ParticleSystem[] fires;
	// Use this for initialization
	void Start () {
		fires = transform.GetComponentsInChildren<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		CheckFires();
	}
	
	void CheckFires(){
		// Any fire still playing means this group is not finished yet.
		for(int i=0;i<fires.Length;i++){
			if(fires[i].isPlaying){
				return;
			}
		}
		GameObject.Find("HUD").SendMessage("Rescue");	
		GameObject.Find("Level").SendMessage("NextFire");
		// Disabled so that Rescue and NextFire are sent only once.
		enabled = false;
	}
}
