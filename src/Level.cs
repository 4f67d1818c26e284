using UnityEngine;


public class Level : MonoBehaviour {

	 //ADD FIRES
	public CheckPointGroup cpGroup;
	public FireGroup[] fires;
	public int num;
	public static int stars;

	// Use this for initialization
	void Start () {

		// get cp group
		cpGroup = GameObject.Find("CheckPointGroup").GetComponent<CheckPointGroup>();
		
		//TELL HUD NUMBER OF RESCUES
		HUD.rescueTotal = fires.Length;
		GameObject.Find("HUD").SendMessage("SetRescueNum");
			
		//ACTIVATE FIRE
		NextFire();


		//SETUP
		stars = 0;
	
	}
	

	public void NextFire(){

		// num is the next fire to light; once past the last, or at once for an empty array, the
		// level is done.
		if (num > fires.Length -1) //GOT ALL FIRES
		{
			GotAllFires();
		}
		else
		{
			fires[num].gameObject.SetActive(true);
			// The fire just lit becomes the current target.
			Arrow.target = fires[num].transform;
			num ++;
		}

	}
	
	
	public void GotAllFires(){
		
		GameObject.Find("Director").SendMessage("SwitchToAmb");
		
		//GO TO NEXT CHECKPOINT
		cpGroup.NextCheckPoint();
	}	
}
