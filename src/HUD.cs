using UnityEngine;

public class HUD : MonoBehaviour {

	//	Variables

	private Cat cat;
	private Score score;								// The score script.
	private TutorialMenu tut;							// Tutorial menu to see if the tutorial is open.

	private float percentage;							// Time cooldown as percentage.

	public Texture speedTex;							// Texture for the speed widget.

	public Texture catWin;								// Cat win title.
	public Texture mouseWin;							// Mouse win title.

	public Rect scorePosKat;							// Cat score position and size.
	public Rect scorePosMaous;							// Mouse score position and size.

	public Texture[] katScore = new Texture[4];			// Cat score with textures.
	public Texture[] maousScore = new Texture[4];		// Mouse score with textures.

	// Called on awake

	void Awake()
	{
		//	These need to be done on awake because they need to be ready before the Start functions.

		score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();	// Fetching the score script.
		cat = GameObject.Find ("playerCat").GetComponent<Cat> (); 					// Fetch cat.
		tut = GameObject.Find ("Tutorial").GetComponent<TutorialMenu> (); 			// Find the tutorial menu script.
	}

	// Called on first frame.

	void Start()
	{
		// Points of bar scale per second of cooldown: 100 / 5 = 20.
		percentage = 100 / cat.speedBurstCooldown; 																// Time cooldown as percentage.

		// These overwrite the inspector values at Start: the cat score sits 300 px left of centre,
		// the mouse score 50 px right.
		scorePosKat = new Rect (Screen.width*0.5f-300, 0, 250, 100);											// The score rect position.
		scorePosMaous = new Rect (Screen.width*0.5f+50, 0, 250, 100);											// The score rect position.

	}

	// GUI function

	void OnGUI()
	{
		// The reference from Awake can belong to a duplicate Score that destroys itself. It is
		// then looked up again by tag.
		if (!score)
		{
			score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();	// Fetching the score script.
		}
	
		if (!tut) 																									// If the tutorial script isn't loaded...
		{
			tut = GameObject.Find ("Tutorial").GetComponent<TutorialMenu> (); 										// Load it.
		}

		// Nothing is drawn while the tutorial is open.
		if (tut.showTutorial) 										// Dont show during tutorial.
			return;
	
		// Width is cooldown seconds * 20 * 2, so a full 5-second cooldown gives 200 px. It shrinks
		// to 0 and fits inside the 210 px gap from the right edge.
		Rect speedPos = new Rect (Screen.width - 210, 10, cat.speedBurstCooldownTime * percentage * 2, 15);		// Speed talent rect.

		//	Draw the Speed Timer
		GUI.DrawTexture(speedPos, speedTex, ScaleMode.ScaleAndCrop, true, 10);	// Display the speed talent cooldown overlay/timer.

		// Cat and mouse scores.

		if (score.Goals < 0) 																					// If less than zero (0), cat has scored.
		{		
			GUI.DrawTexture(scorePosKat, katScore[0]);															// Cat score is at default scale, other at negative score.
			// Negative Goals index maousScore and positive Goals index katScore. Both arrays need
			// more entries than scoreToWin: 4 covers the default of 3.
			GUI.DrawTexture(scorePosMaous, maousScore[score.Goals * -1]);
		}
		else if (score.Goals > 0)																				// Else if larger than zero (0), mouse has scored.
		{
			GUI.DrawTexture(scorePosKat, katScore[score.Goals]);												// Mouse is using the scale from the score.
			GUI.DrawTexture(scorePosMaous, maousScore[0]);
		}
		else																									// Else zero points for either yet.
		{
			GUI.DrawTexture(scorePosKat, katScore[0]);
			GUI.DrawTexture(scorePosMaous, maousScore[0]);
		}

		// The win image shows only while Goals equals exactly ±scoreToWin, until Score loads the
		// menu and resets.
		if (score.Goals == score.scoreToWin) 																	// If mouse wins the game
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.5f - 250, Screen.height * 0.5f - 250, 500, 500), mouseWin);
		}
		else if(score.Goals == score.scoreToWin * -1)															// If cat wins the game
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.5f - 250, Screen.height * 0.5f - 250, 500, 500), catWin);
		}
	}
}
