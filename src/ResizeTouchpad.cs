using UnityEngine;

/// <summary>
/// Also runs in the editor, so the pad size follows the Game view there too.
/// </summary>
[ExecuteInEditMode]
public class ResizeTouchpad : MonoBehaviour
{
	private float left, top, width, height;
	public Rect touchpadRect;
	public GUITexture touchpadTexture;
	public bool isMouse = true;

	void Awake()
	{
		touchpadRect = CalculateRect ();
	}

	void OnGUI()
	{
		if (!touchpadTexture) 																// If there's no textpad set in the variable.
		{
			touchpadTexture = guiTexture;													// Set it to this script's GUITexture variable.
		}


		// Recomputed on every GUI call so the pad follows screen size changes.
		touchpadRect = CalculateRect ();													// Recalculate rect.
		touchpadTexture.pixelInset = touchpadRect;												// Resize to rect.
	}

	private Rect CalculateRect()
	{																						// Calculate the touchpad size and position.

		// The mouse pad covers the left 40% of the screen. Otherwise the pad covers the right 40%.
		if (isMouse) 																		// If this is on the touchpadLeft, add the size to the left of the screen.
		{
			width = Screen.width * 0.4f;													// 40% of the screen width.
			height = Screen.height; 														// 100% of the height of the screen.
			left = 0;
			top = 0;  
		} 
		else 																				// Otherwise...
		{
			width = Screen.width * 0.4f;													// 40% of the screen width.
			height = Screen.height; 														// 100% of the height of the screen.
			// On a 1000 px wide screen: width 400, left 600, so the right edge meets the screen
			// edge.
			left = Screen.width - width;													// This is to make the touchpad edge attaching to the screen edge.
			top = 0;	
		}

		return new Rect(left, top, width, height);											// Return the edited rect.
	}
}
