using UnityEngine;

public class TutorialMenu : MonoBehaviour {

	public bool showTutorial = false;						// Paus bool to pause the game and display tutorial.
	public bool gamePaused = false;
	public Texture2D tutorialTexture;						// Texture.
	public GUISkin skin;

	public Rect tutorialButtonRect;						// Button rect.

	void Start () 
	{
		//	This is to avoid having several tutorial instances share the same data, making it hard to debug.
		UnityEngine.Object[] objs = FindObjectsOfType(typeof(TutorialMenu)); 	// Find all scripts of the type tutorial menu.
		// This runs in Start, not Awake. A new scene's copy still draws and updates for its first
		// frame before it is destroyed.
		if (objs.Length > 1)								 	// If there's more than one instance of the tutorial manager.
			Destroy(this.gameObject);							// Destroy this object to make sure that there's always just one tutorialmanager instance tracking the tutorial.

		//	This menu should not be destroyed.
		DontDestroyOnLoad (this.gameObject);


		if (!tutorialTexture) 									// If there's no tutorial texture assigned to the variable...
		{
			Debug.LogError ("Assign texture for the tutorial...");
		}
	}


	void OnGUI()
	{
		GUI.skin = skin;										// Skin.
	
		if (showTutorial) 								// The texture is shown..
		{
			// Fixed 960x600 area, matching the menu background size.
			GUI.DrawTexture (new Rect (0, 0, 960, 600), tutorialTexture, ScaleMode.ScaleAndCrop);
				Debug.Log ("showing tut");
		
			if(GUI.Button( new Rect(0, 0 , 160,80), "MENU")) //back to menu button
			{
				// Closes the tutorial. It goes back to the menu only from a level, so in the menu
				// it just closes.
				showTutorial = !showTutorial;					// Toggle bool.
		
				if(Application.loadedLevel != 0)					// If not on the menu...
				{
					Application.LoadLevel(0);						// Load the menu.
				}
			}

		}
		else 											// The tutorial is NOT shown...
		{
			// Centres the button using its own stored width and height.
			tutorialButtonRect = new Rect (Screen.width * 0.5f - tutorialButtonRect.width * 0.5f, Screen.height * 0.5f - tutorialButtonRect.height * 0.5f, tutorialButtonRect.width, tutorialButtonRect.height);//assign the button goal
			if (GUI.Button (tutorialButtonRect, " ", GUI.skin.GetStyle ("tutorial"))) 							// Show tutorial button.
			{	
				showTutorial = !showTutorial;					// Toggle bool.
			}

		}
	}

	void Update()
	{

		// gamePaused is set at the end of this method from showTutorial, so timeScale changes one
		// frame after the tutorial opens or closes. A timeScale of 0 also stops FixedUpdate, the
		// timer and WaitForSeconds.
		if (gamePaused) 												// If the game should be paused...
		{
			Time.timeScale = 0.0f; 											// Game is paused.
		} 
		else if (!gamePaused) 											// Otherwise if shouldn't be paused...
		{
			Time.timeScale = 1.0f;											// ...game shouldn't be paused!
		}
		
		
		//	ESC button...
		if (Input.GetKeyUp ("escape")) 										// If esc is pressed, toggle.
		{
			// Escape toggles the tutorial in the menu as well as in levels.
			if (!showTutorial) 
			{
				showTutorial = true;
			}
			else 
			{
				showTutorial = false;
			}
		}
	

		//	If tutorial is shown, pause game.
		if (showTutorial) 
		{
			gamePaused = true;
		} 
		else 
		{
			gamePaused = false;
		}
	}
}
