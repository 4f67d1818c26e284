using UnityEngine;

/// <summary>
/// Holds only an empty Start, so it adds no behaviour to its object.
/// </summary>
public class GooglePlayAPI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
