using UnityEngine;
using System.Collections;

// This is the controller class!

public class GameController : MonoBehaviour {
	/// <summary>
	/// Must be started with StartCoroutine. It waits 2 seconds of scaled time, then loads scene 0,
	/// the menu.
	/// </summary>
	public IEnumerator GoToMenu()
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (0);
	}
}
