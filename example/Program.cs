using System;
using System.Globalization;
using UnityEngine;

//	Starts the game on the stand-in engine at scene 0, then runs one typed command a line until the
//	end of input: axis NAME VALUE, button NAME, key NAME, click X Y, wait SECONDS, show.

public static class Program {

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public static void Main()
	{
		Engine.Start(Scenes.all);

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.Length > 0 ? words[0] : "") {
				case "axis": Engine.axes[words[1]] = Number(words[2]); break;			// Held until changed.
				case "button": Engine.buttons.Add(words[1]); break;						// Down on the next frame.
				case "key": Engine.keys.Add(words[1]); break;							// Released on the next frame.
				case "click": Engine.click = new Vector2(Number(words[1]), Number(words[2])); break;
				case "wait": for (int i = (int)Math.Round(Number(words[1]) / 0.02f); i > 0; i--) Engine.Frame(); break;
				case "show": Engine.Show(); break;
				case "": break;
				default: Console.WriteLine("Unknown command: " + line); break;
			}
		}
	}
}
