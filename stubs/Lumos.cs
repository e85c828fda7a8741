// Stand-in for the Lumos analytics service, which can't be reached here: an event is printed.

using System;

public static class Lumos {

	public static void Event(string name, int value)
	{
		Console.WriteLine("Lumos event: " + name + " = " + value);
	}
}
