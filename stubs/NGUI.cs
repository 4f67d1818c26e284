// Stand-in for NGUI, the game's UI plug-in: a label's text and color, and whether a button takes clicks.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color = Color.white;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}
