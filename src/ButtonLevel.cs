/*
 * Menu button for one level: shows its number, disables itself when the level exceeds
 * GameData.totalLevel, and on press stores the choice and loads the airport scene.
 */
using UnityEngine;

public class ButtonLevel : MonoBehaviour {
	public int levelNum;
	public UILabel butLabel;
	
	void Awake(){
		butLabel.text = levelNum.ToString();
	}
	
	// Use this for initialization
	void Start () {
		print(GameData.totalLevel);
		if(GameData.totalLevel<levelNum){
			gameObject.GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	public void LoadLevel(){
		GameData.currentLevel = levelNum;
		GameObject.Find("MenuLevels").GetComponent<MenuLevels>().loading.SetActive(true);
		Application.LoadLevel("Scene_Airport");
	}
}
