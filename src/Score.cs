using UnityEngine;
using System.Collections;

//	This class keeps track on the scoring of the game, it's basically appended to it's own game object called score.

public class Score : MonoBehaviour {


	/// <summary>
	/// Positive values are the mouse lead and negative values the cat lead. The Goals property
	/// reads and writes this same field.
	/// </summary>
	public int m_goals = 0;										// The score that cat and mouse adds up (1 with mouse goal, -1 with cat goal).
	private Music music;										// To play music when the game ends.
	
	private int mouseScores;									// Used for analytics.
	private int catScores;										// Used for analytics.

	public int scoreToWin = 3;
	public bool canScore = true;								// Used before transition to a new level.

	//	Getters and setters.
	public int Goals 											// Returns the score.
	{
		get{ return m_goals; }
		set{ m_goals = value; }
	}
	
	public int GetScoreToWin 									// Get score to win.
	{
		get{ return scoreToWin; }
	}


	// Called on awake.

	void Awake () 
	{
		// When a scene with its own Score loads, the persistent one already exists, so the new one
		// sees two and destroys itself. The persistent one does not run Awake again.
		UnityEngine.Object[] objs = FindObjectsOfType(typeof(Score)); 	// Find all scripts of the type score.
		if (objs.Length > 1)								 	// If there's more than one instance of the score.
			Destroy(this.gameObject);							// Destroy this object to make sure that there's always just one score instance tracking score.

		music = GetComponent<Music> ();							// Save music

		DontDestroyOnLoad(gameObject);							// The score shouldn't be destroyed and we should keep track of it.
	}

	// Called when the level is loaded
	void OnLevelWasLoaded()
	{
		if (!music) 											// If there's no music instanced...
			music = GetComponent<Music> ();						// Instance it.
	
		if (Application.loadedLevel == 0) 						// If the level is 0 (the menu)...
		{
			// PlayFromTheIntro is also started from Music.Start, so this runs for later visits to
			// the menu.
			StartCoroutine(music.PlayFromTheIntro ());			// Play the intro and loop ogg.
		}

		// Clears a finished match so the next one starts from 0.
		if (Goals == scoreToWin || Goals == scoreToWin * -1)	// Safety that score is set back to 0 after the end of the level.
		{
			Goals = 0;
		}
	}

	// Add to the score.
	public void AddToScore (int amount)						
	{
		if (!canScore)											// If no score should be added...
		{
			return;
		}

		if (amount == 0)										// If you try to add amount that is zero...
		{
			Debug.LogError ("The amount to add to scores cannot be zero.");	// Error is throw.
		}
		else if (amount > 0)									// As mouse scores adds one...
		{
			mouseScores ++;										// Count on mouse score for analytics.
		}
		else if (amount < 0)									// As cat scores adds negative one...
		{
			catScores ++;										// Count on cats score for analytics.
		}

		m_goals += amount;										// Increase score!

		// Scoring stays blocked for one second, so a second trigger from the same catch or goal
		// adds nothing.
		StartCoroutine (FreeScoringForASecond());				// Start coroutine that temporarilyblocks scoring after a score is made.

		// Default scoreToWin is 3, so the match ends at +3 or -3.
		if (Mathf.Abs(m_goals) >= scoreToWin)					// If score is equal or more than max score...
		{
			// Sends each side's point count for this match, then resets it for the next match.
			Lumos.Event ("Mouse scores", mouseScores);			// Add to mouse analytics.
			mouseScores = 0;
			Lumos.Event("Cat scores", catScores);				// Add to cat analytics.
			catScores = 0;
			
			music.CutToTheOutro ();								// Start outro song.
			// Returns to the menu only after the full outro has played.
			StartCoroutine (LoadALevel(0, music.outro.length));	// Return to menu after outro song is done playing.
		}
		else 
		{
			// Below the winning score, the current level restarts after 2 seconds.
			StartCoroutine (LoadALevel(Application.loadedLevel, 2f));// Reload level after a temporarily block of scoring.
		}

	}
	
	//	Coroutine that gives a small pause before a new level loads.

	private IEnumerator FreeScoringForASecond ()
	{
		canScore = false;										// Set so no scores can be made.
		// Scaled time: a pause extends the block.
		yield return new WaitForSeconds (1);					// Wait a second.
		canScore = true;										// Allow scoring.
	}

	//	Coroutine that loads a designated level after a set amount of seconds.

	private IEnumerator LoadALevel (int level, float waitTime)
	{
		yield return new WaitForSeconds (waitTime);				// Wait.
		Application.LoadLevel(level);							// Load the level.
	}
}
