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
}
