// Stand-in for the Play Games plug-in: nobody is signed in, so each call only prints a line.
using UnityEngine;

public class PlayGameServices {

	public static void showAchievements(){
		Debug.Log("PlayGameServices: not signed in, no achievements to show");
	}

	public static void showLeaderboards(){
		Debug.Log("PlayGameServices: not signed in, no leaderboards to show");
	}
}
