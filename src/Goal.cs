using UnityEngine;

/// <summary>
/// Trigger at the goal. The mouse entering it scores +1 while the level timer still has time.
/// </summary>
public class Goal : MonoBehaviour {

	private GameObject mouse;
	private Timer timer;
	private Score score;	


	void Awake()
	{
		score = GameObject.Find ("Score").GetComponent<Score> (); 	// Load the score script to be able to add to score.
		mouse = GameObject.Find("playerMouse");						// Fetch the mouse.
		// The Timer must sit on the object named "GameController".
		timer = GameObject.Find("GameController").GetComponent<Timer>(); // Find the timer component.
	}

	void OnTriggerEnter(Collider other)
	{
		if (!score)
		{
			score = GameObject.Find ("Score").GetComponent<Score>(); // Load the score script to be able to add to score.
		}

		// Once the timer reaches 0, reaching the goal scores nothing. Repeat triggers within a
		// second are dropped by Score.canScore.
		if(other.gameObject == mouse && timer.timeLeft > 0f) 		// If the player is the mouse and the timer has time left...
		{
			score.AddToScore(1);									// ...score is added.
			timer.gamewon = true;									// The cheese is picked up, so the timer stops.
		}
	}
}
