// Stand-in for the Unity engine, which can't be had here: the immediate-mode GUI. Each call is
// recorded in the frame's list of draws; a click fed by the start program is taken by the first
// control whose rect holds it.

using System;

namespace UnityEngine {

	public enum ScaleMode { ScaleAndCrop, ScaleToFit }

	public class GUIContent {

		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {

		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return Array.Find(customStyles, style => style.name == styleName);
		}
	}

	public static class GUI {

		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.draws.Add((image.name, position));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			DrawTexture(position, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Engine.draws.Add(("label " + text, position));
		}

		public static bool Button(Rect position, string text)
		{
			return Clicked("button " + text, position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Clicked("toggle " + text, position) != value;
		}

		//	xCount cells to a row, the rect shared evenly; returns the cell clicked.
		public static int SelectionGrid(Rect position, int selected, GUIContent[] texts, int xCount)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			float width = position.width / xCount, height = position.height / rows;
			for (int i = 0; i < texts.Length; i++)
				if (Clicked("grid " + texts[i].text, new Rect(position.x + i % xCount * width, position.y + i / xCount * height, width, height)))
					selected = i;
			return selected;
		}

		private static bool Clicked(string what, Rect rect)
		{
			Engine.draws.Add((what, rect));
			Vector2 p = Engine.click.GetValueOrDefault();
			if (Engine.click == null || p.x < rect.x || p.y < rect.y || p.x >= rect.x + rect.width || p.y >= rect.y + rect.height)
				return false;
			Engine.click = null;
			return true;
		}
	}
}
