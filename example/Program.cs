// The start: the engine's host part. Loads scene 0, then reads commands, one a line, from standard input
// (load, frames, wait, click, press, release, call, trigger, stay, collide, show, prefs).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static void Main () {
		Scenes.Register ();
		Host.Load (0);
		string line;
		// Stops when standard input ends, because ReadLine then gives null.
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without being echoed.
			if (w.Length == 0 || w[0].StartsWith ("#")) continue;
			Console.WriteLine ("> " + line.Trim ());
			// A failing command, such as one missing a word or with a malformed number, prints ?
			// and its message, and the loop goes on to the next line.
			try { Run (w); } catch (Exception e) { Console.WriteLine ("? " + e.Message); }
		}
	}

	static void Run (string[] w) {
		switch (w[0]) {
		case "load":
			// A numeric word loads by build index and any other word by scene name; the frame
			// after it runs Start on the new scene's scripts.
			Host.Load (int.TryParse (w[1], out int level) ? level : w[1]);
			Host.Frame ();
			break;
		case "frames": for (int i = int.Parse (w[1]); i > 0; i--) Host.Frame (); break;
		// Host.Run rounds the seconds to 0.02 s frames, so wait 1 runs 50 frames and wait 0.01
		// runs none.
		case "wait": Host.Run (Number (w[1])); break;
		// The click lasts only for the one frame run here, because Host.Frame clears mouseDown at
		// the frame's end.
		case "click": Host.Click (Number (w[1]), Number (w[2])); Host.Frame (); break;
		case "press": Host.held.Add (w[1]); break;
		case "release": Host.held.Remove (w[1]); break;
		// The optional argument becomes an int if it parses as one, else the active object of that
		// name, else the word itself.
		case "call": Find (w[1]).SendMessage (w[2], w.Length > 3 ? Arg (w[3]) : null); break;
		// The last word completes the message name: trigger A B Enter sends OnTriggerEnter to A's
		// scripts.
		case "trigger": Contact (w[1], w[2], "OnTrigger" + w[3]); break;
		case "collide": Contact (w[1], w[2], "OnCollisionEnter"); break;
		case "stay":
			if (!Host.Stay (w[1], w[2], Number (w[3]))) Console.WriteLine ("no contact");
			break;
		// All words after show are joined again, so names with spaces such as Main Camera can be
		// found.
		case "show": Show (Find (string.Join (" ", w.Skip (1)))); break;
		case "prefs":
			// int.MinValue marks a key that has no stored value.
			int v = PlayerPrefs.GetInt (w[1], int.MinValue);
			Console.WriteLine (w[1] + " = " + (v == int.MinValue ? "(not set)" : v.ToString ()));
			break;
		default: Console.WriteLine ("? unknown command " + w[0]); break;
		}
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }
	static GameObject Find (string name) { return GameObject.Find (name) ?? throw new Exception ("no active object " + name); }
	static object Arg (string s) { return int.TryParse (s, out int n) ? n : GameObject.Find (s) ?? (object)s; }
	static void Contact (string a, string b, string message) {
		// Prefers an object of that name whose collider is on, else the active object found by
		// name; Host.Contact reports no contact when either collider is off.
		if (!Host.Contact (Host.Touchable (a) ?? Find (a), Host.Touchable (b) ?? Find (b), message)) Console.WriteLine ("no contact");
	}

	static void Show (GameObject g) {
		Console.WriteLine (g.name + ": active " + g.activeSelf + ", tag " + g.tag + ", position " + g.transform.position + ", rotation " + g.transform.rotation + ", localScale " + g.transform.localScale);
		foreach (Component c in Host.Components (g).Skip (1)) {
			string s = "  " + c.GetType ().Name + (c is Behaviour b ? " enabled " + b.enabled : "");
			// DeclaredOnly limits the listing to members the component's own class declares, so
			// inherited ones such as enabled are not repeated.
			const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			foreach (FieldInfo f in c.GetType ().GetFields (own)) s += ", " + f.Name + " " + Format (f.GetValue (c));
			foreach (PropertyInfo p in c.GetType ().GetProperties (own)) s += ", " + p.Name + " " + Format (p.GetValue (c));
			if (c is Animator an) foreach (var p in Host.Parameters (an)) s += ", " + p.Key + " " + Format (p.Value);
			Console.WriteLine (s);
		}
		foreach (Transform t in g.transform) Console.WriteLine ("  child " + t.name + (t.gameObject.activeSelf ? " (active)" : " (inactive)"));
	}

	static string Format (object v) {
		// The Unity bool test prints null for a destroyed object as well as a missing one.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		// Floats show at most three decimals: 0.12345 gives 0.123 and 2 gives 2.
		if (v is float f) return f.ToString ("0.###", CultureInfo.InvariantCulture);
		// Arrays and lists are printed element by element through Format itself.
		if (v is IList a) return "[" + string.Join (", ", a.Cast<object> ().Select (Format)) + "]";
		return v == null ? "null" : v.ToString ();
	}
}
