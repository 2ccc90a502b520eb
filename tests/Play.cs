using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine is one global state, as Unity's is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that the example builds, with its own saved settings, and reads
/// what the game printed.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play ()
	{
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "play-" + Guid.NewGuid ());
		ads.gameoverCounter = 0;
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		if (Directory.Exists (Application.persistentDataPath))
			Directory.Delete (Application.persistentDataPath, true);
	}

	protected int count (string text) => output.ToString ().Split (text).Length - 1;

	protected static void run (params string[] commands)
	{
		foreach (var command in commands)
			Scenes.command (command);
	}

	// From the menu through the map's button into a level, unlocking it first if need be.
	protected static GamePlayUIScript open (int level)
	{
		if (PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1) < level)
			PlayerPrefs.SetInt (Constant.LAST_UNLOCKED_LEVEL, level);
		Scenes.start ();
		run ("play", "level " + level);
		return script<GamePlayUIScript> ();
	}

	protected static void win () => run ("contact zombie1(Clone) blade(Clone)", "contact zombie2(Clone) blade(Clone)");

	protected static T script<T> () => (T)(object)UnityEngine.Object.FindObjectsOfType (typeof(T)) [0];

	protected static GameObject find (string name) => GameObject.Find (name);

	protected static string text (GameObject label) => label.GetComponent<UILabel> ().text;

	// Sets a serialized field, as a scene file does.
	protected static void set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}
}
