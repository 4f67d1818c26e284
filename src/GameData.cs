/*
 * Holds static game state shared across scenes, such as the current and highest unlocked level,
 * win and fail flags and sound settings. It also has helpers for scene loading and grading.
 */
using UnityEngine;
using System.Collections;

public class GameData : MonoBehaviour {
	public static int totalScore = 0;
	public static int levelScore = 0;
	public static bool isOnSound = true;
	public static bool isOnBgm = true;
	public static float soundValue = 1.0f;//1 max - 0 min
	public static float bgmValue = 1.0f;//1 max - 0 min
	public static bool isPC = true;
	
	//游戏相关
	public static bool isStop = false;
	public static float gameTime = 30.0f;
	public static bool isGameOver = false;
	public static bool isWin = false;
	public static Transform target;
	public static bool win;
	public static bool failed;
	public static bool hasPatient;
	public static bool inSprayMode;
	
    /// <summary>
    /// Ascending thresholds read by GetCurrentGrade.
    /// </summary>
    public static int[] winTime = new int[3] {40, 75, 120};//winTime
    public static int currentLevel = 1;
    /// <summary>
    /// Highest unlocked level. CheckPointGroup raises it and saves it under the "TotalLevel" key.
    /// </summary>
    public static int totalLevel = 1;
	public static bool isDebugVersioin = false;
	public static bool isCityLoaded = false;
	public static bool droppingOff = false;
    public static bool isEnglisgVersion = false;
	public static bool isSprayState = true;//start to spray:true otherwise false
    public static string[] gameOverMsg = new string[] { "You just bumped\ninto a passer-by.",
                                                 "You just bumped\ninto a dog.",
                                                 "Ambulance crash.",
                                                 "Timeout"};
	void Awake(){
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Clears only the pause, game-over and isWin flags; win, failed and the rest keep their
	/// values.
	/// </summary>
	public static void Reset()
	{
		isGameOver = false;
		isStop = false;
		isWin = false;
	}
	
	public static void SetSound(bool isOn)
	{
		isOnSound = isOn;
	}
	
	public static GameObject loadingPlayerPrefs;

    /// <summary>
    /// Yields a single wait and loads nothing itself. It takes effect only when run through
    /// StartCoroutine.
    /// </summary>
    public static IEnumerator WaitAndLoadLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }


    public static IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    /// <summary>
    /// Moves the prefab itself before cloning so the clone spawns at that position.
    /// loadingPlayerPrefs must be assigned first.
    /// </summary>
    public static GameObject InstantiateLoading(Vector3 position)
    {
		loadingPlayerPrefs.transform.position = position;
        return (GameObject)Instantiate(loadingPlayerPrefs);
    }

    public static void MoreGames()
    {
        Debug.Log("MoreGame");
    }

    public static void Rate()
    {
        Debug.Log("Rate");
    }

    public static void LoadChooseLevel()
    {
        Application.LoadLevel("ChooseLevel");
    }

    public static void LoadStartSurface()
    {
        Application.LoadLevel("StartSurface");
    }

    /// <summary>
    /// Counts the winTime thresholds that gameTime reaches. For example, 80 meets 40 and 75, giving
    /// 2, and the default 30 gives 0.
    /// </summary>
    public static int GetCurrentGrade()
    {
        int grade = 0;
        for (int i = 0; i < winTime.Length; i ++ )
        {
            if (gameTime >= winTime[i])
            {
                grade = grade + 1;
            }
        }
        return grade;
    }


}
