using UnityEngine;
using System.Collections;

// Animates the _MainTex sheet of a material, looping through the tiles.
// This does NOT use the Offset and Tiling values that appear in the inspector
// (for now)... this sets them by code!

[RequireComponent(typeof(Renderer))]
class AnimateTiledTexture : MonoBehaviour {

	/// <summary>
	/// Index of the tile last shown. It is advanced before each offset is set, so the first tile
	/// drawn is tile 1, not tile 0.
	/// </summary>
	private int index = 0;

	// Number of columns in the sheet
	public int columns = 2;

	// Number of rows in the sheet
	public int rows = 2;

	// Speed in frames-per-second
	public float framesPerSecond = 10.0f;

	void Start () {

		StartCoroutine (updateTiling ());

		// Set the tile size of the texture (in UV units), based on the rows and columns
		Vector2 size = new Vector2 (1.0f / columns, 1.0f / rows);
		// sharedMaterial is changed, so every renderer using this material shows the same scale
		// and frame.
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);

	}

	// Just sets the offset each frame, based on the texture's index field.
	private IEnumerator updateTiling (){
		while (true) {
		    index++;
		    if (index >= rows*columns) {
		        index = 0;
		    }
			// x is the fractional part of index/columns and y is the whole part over rows. For 2x2
			// and index 3: x = 1.5 - 1 = 0.5, y = 1/2 = 0.5.
			Vector2 offset = new Vector2 ((float)index/columns - index/columns, (float)(index/columns) / rows);
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			// framesPerSecond is a float, so this is float division: 10 gives 0.1 seconds per
			// tile.
			yield return new WaitForSeconds (1/framesPerSecond);
		}
	}
}
