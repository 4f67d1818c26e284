/*
 * Level-select panel that starts hidden and is shown or hidden by MenuTitle.
 */
using UnityEngine;

public class MenuLevels : MonoBehaviour {
	
	public GameObject loading;

	// Use this for initialization
	void Start () {
	
		gameObject.SetActive(false);
		
	}
	
	public void ShowMenu(){
		print ("SHOW MENU");
		gameObject.SetActive(true);

	}
	
	public void HideMenu(){
		print ("HIDE MENU");
		gameObject.SetActive(false);
		
	}



}
