using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh (no objects, prefs or script statics) on the menu, as the example
// does, and fails if a script threw.
public abstract class Game : IDisposable
{
	StringWriter output = new StringWriter ();

	protected Game () {
		Host.Reset ();
		foreach (Type t in typeof (MainMenu).Assembly.GetTypes ())
			foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		Console.SetOut (TextWriter.Synchronized (output));
		Scenes.Register ();
		Host.Load (0);
	}

	public void Dispose () { Assert.Empty (Host.errors); }

	protected string Printed { get { return output.ToString (); } }
	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static void Call (string name, string method, object arg = null) { Find (name).SendMessage (method, arg); }
	protected static void Wait (float seconds) { Host.Run (seconds); }
	protected static Vector3 Position (string name) { return Find (name).transform.position; }

	// Loads a scene and runs its first frame, as the example's load does.
	protected static void Open (int level) {
		Host.Load (level);
		Host.Frame ();
	}

	// Runs frames until the condition holds; false if it never did within the time.
	protected static bool WaitFor (Func<bool> condition, float seconds) {
		for (int n = (int)(seconds / 0.02f); n > 0 && !condition (); n--) Host.Frame ();
		return condition ();
	}

	// From the menu: Play, the mode, the level; the fight is loaded.
	protected static void Play (string mode, int level) {
		Call ("MainMenu", "PlayBtnPressed");
		Wait (2);
		Call ("MainMenu", "ModeSelect", Find (mode));
		Wait (2);
		Call ("MainMenu", "LevelSelected", level);
		Wait (1);
		Assert.Equal (1, Application.loadedLevel);
	}
}
