using UnityEngine;

/// <summary>
/// Also runs in the editor, so the layout can be seen while editing.
/// </summary>
[ExecuteInEditMode]
public class Menu : MonoBehaviour
{
	//	Variables
	
	public float menuXpos, menuYpos;
	public float buttonDistance;
	public int selectedLevel = -1;
	public int xCount = 4;
	
	public Rect buttonPosition;
	public Rect xboxTogglePositionRect;
	private bool useXbox;

	public Rect timeOutSliderRect;
	private float timeOut = -1f;
	public Rect selectionGridPosition;
	public Rect startHelpLabelRect;
	public Rect adjustHelpLabelRect;

	private Score score;
	
	public Texture bgImage;
	
	public GUISkin menu;
	
	public GUIContent[] contents;

	
	void Awake()
	{
		score = GameObject.Find ("Score").GetComponent<Score> (); 	// Load the score script to be able to add to score.
	}

	void Start()
	{
		if (PlayerPrefs.GetInt ("useXboxControls") == 1) {
			useXbox = true;
		} else {
			useXbox = false;
		}
	}

	void Update () 
	{
		// Positions are rebuilt every frame from the screen centre plus inspector offsets, so they
		// follow resolution changes.
		buttonPosition.x = Screen.width*0.5f + menuXpos;
		buttonPosition.y = Screen.height*0.5f + menuYpos;

		startHelpLabelRect.x = Screen.width*0.5f + adjustHelpLabelRect.x;
		startHelpLabelRect.y = Screen.height*0.5f + adjustHelpLabelRect.y;
		
		if (timeOut < 0f)
			timeOut = -1f;
	}
	
	void OnGUI() 
	{

		GUI.skin = menu;
		
		GUI.DrawTexture(new Rect(Screen.width*0.5f-480, Screen.height*0.5f-300, 960, 600), bgImage, ScaleMode.ScaleToFit);
		
		GUI.Label(startHelpLabelRect, "Click to start");
		
		Rect selectionRect = new Rect (buttonPosition.x, buttonPosition.y, buttonPosition.width, buttonPosition.height); 				// Setup rect for selection grid.
		// The grid is twice the button size, shifted left by half a button width and down by 5
		// button distances. A 100-wide button gives a 200-wide grid starting 50 px left of
		// buttonPosition.x.
		selectionRect.width = selectionRect.width * 2;
		selectionRect.height = selectionRect.height * 2;
		selectionRect.x = selectionRect.x - buttonPosition.width * 0.5f;
		selectionRect.y = selectionRect.y + buttonDistance * 5;
		
		// With -1 passed in, no cell is highlighted. The returned value changes only when a cell
		// is clicked.
		selectedLevel = GUI.SelectionGrid(selectionRect, selectedLevel, contents, xCount); 	// The selection grid will assign value depending on content return index.
		
		if (selectedLevel != -1) 																// If selectedLevel isn't -1 (because that's nothing).
		{
			// Score survives scene loads, so a new game must clear the previous score here.
			score.Goals = 0; 																	// Reset the score.
			// Scene 0 is this menu, so grid cell 0 loads scene 1.
			Application.LoadLevel(selectedLevel + 1);											// Then load the game.
			// Resetting keeps a later GUI pass from loading again with the old choice.
			selectedLevel = -1;																	// Set the value back to -1 after loading, else the level value is -1...
		}

		//	Xbox or keyboard
		string toggleString;																	// Change toggle string

		if (useXbox) {
			toggleString = "Xbox";																// Use this string for xbox.
		} else {
			toggleString = "Keyboard";															// Use this string for keyboard / mouse.
		}

		useXbox = GUI.Toggle (xboxTogglePositionRect, useXbox, toggleString);					// By default it's value isn't true. But when you run the game it'll turn on. This is intended.
	

		// This is written on every GUI event. Controls reads it in its own Start, so a change
		// applies to the next level loaded.
		if (useXbox) {
			PlayerPrefs.SetInt("useXboxControls", 1);											// If it's toggled, save the setting.
		} else {
			PlayerPrefs.SetInt("useXboxControls", 0);											// Else save the setting to use something else.
		}
	}
}	
