using UnityEngine;

/// <summary>
/// Empty behaviour with no logic in Start or Update.
/// </summary>
public class scriptPlayer : MonoBehaviour {
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
