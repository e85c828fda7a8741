using UnityEngine;

public class Timer : MonoBehaviour {

	public float timeLeft = 5f;												// Time left to pick up cheese.
	public float gameOverPause = 2f;										// Pause time before going back to menu.

	public bool gamewon = false;											// Game won boolean, this is to avoid game over after win.
	private bool gameover = false;											// Disables the gameover parts.

	private GameController gameController;									// Game controller to start a coroutine.

	//	Get reference to the game controller.

	void Awake()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();	// Fetching the GameController Script to be able to tell it to take us back to menu.
	}

	//	On first frame, time left is set from PlayerPrefs.

	void Start()
	{
		// GetFloat returns 0 if the key was never saved, which the next line turns into no time
		// limit.
		timeLeft = PlayerPrefs.GetFloat ("timeOutInLevel"); 					// Set time to the preferenced time.

		if (timeLeft <= 0f)														// If the setting is zero or below
			timeLeft = 99999f; 													// Change the time to a magic number high so it won't run out.
	}

	void Update()
	{
		if(timeLeft > 0 && !gamewon) 											// Until the player picks up cheese...
		{ 
		   	// Uses scaled time, so the countdown stops while the tutorial pauses the game.
		   	timeLeft -= Time.deltaTime; 										// Decrease the timer.
		} 
		else if (timeLeft <= 0) 												// When the timer reaches below zero...
		{
			// The coroutine starts only once. The flag is set right after, and the timer stays at
			// or below 0.
			if (gameover == false)												// This is to avoid debugging gameover logs etc each frame.
			{
				Debug.Log("Too late mouse, Cat wins...");						
				// The coroutine runs on this Timer, so it stops if this object is disabled or
				// destroyed before the 2 seconds pass.
				StartCoroutine(gameController.GoToMenu());						// Run the GoToMenu coroutine in the game controller.
			}
			gameover = true; 													// To make sure you can't just stay in the won room with timer below zero.
		}    
	}  
}
