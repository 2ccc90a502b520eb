using System;
using UnityEngine;

/// <summary>
/// The start: opens the menu, then plays one typed command a line until "quit" or the input ends.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				if (!Scenes.command (line))
					break;
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("commands: <button>, tap x y, contact a b, part a b, wait s, level n, show, quit");
			}
		}
		// Unity writes the settings when the player quits.
		PlayerPrefs.Save ();
	}
}
