using UnityEngine;

//	This class works together with PlayerPrefs to save settings between application launch.

public class Settings : MonoBehaviour {

	public bool useXboxControls = false;						// Use this triggers a setup for the xbox controller.
	public float timeOutInLevel = 30f;							// Timer for max time available before cat wins game.

	// Use this for initialization
	void Start () {

		// Only ever writes 1. When false, any saved choice from the menu is left as it was.
		if (useXboxControls == true)							// If use xbox controls is true...
			PlayerPrefs.SetInt("useXboxControls", 1);			// Set the pref to tell the controls script to use xbox controls.

		// Timer reads this at level start. A value of 0 or below means no time limit.
		PlayerPrefs.SetFloat ("timeOutInLevel", timeOutInLevel);// Set time out in level.


	}
}
