/*
 * Trigger for a pickup point or the hospital, reacting to a layer-20 collider whose parent moves
 * slowly along its own forward axis. A pickup point shows the hospital and hides itself. The
 * hospital plays a sound, advances the checkpoint group and hides itself.
 */
using UnityEngine;

public class DropOff : MonoBehaviour {
	
	public CheckPointGroup cpGroup;
	public GameObject hospitalCP;
	
	private bool pickedUp;
	public bool isHospital;
	float pickUpSpeed = 0.5f;
	
	//AUDIO
	public AudioSource sfx_charm;
	
	void Awake(){
		sfx_charm = gameObject.GetComponent<AudioSource>();
		hospitalCP = GameObject.Find("Hospital");
	}

	void Start () {
		Arrow.target = transform;
		print(hospitalCP);
		if(!isHospital){
		}
	}
	
	void OnTriggerStay(Collider _col){
		if(!pickedUp&&_col.gameObject.layer == 20){
			// The parent's local forward speed must lie within ±pickUpSpeed: 0.3 passes, while 0.6
			// or -0.6 fails.
			if(_col.transform.parent.InverseTransformDirection(_col.transform.parent.rigidbody.velocity).z<=pickUpSpeed){
			
				if(_col.transform.parent.InverseTransformDirection(_col.transform.parent.rigidbody.velocity).z>=-pickUpSpeed){
					if(isHospital){
						Drop();
					}else{
						PickUp();
					}
							
				}
			}
		}
	}
	
	public void Drop(){
		print("DROP");
		sfx_charm.Play();
		cpGroup.NextCheckPoint();
		hospitalCP.SetActive(false);
	}
	
	public void PickUp(){
		print("PICK UP");
		hospitalCP.SetActive(true);
		Arrow.target = hospitalCP.transform;
		gameObject.SetActive(false);
	}
}
