// Stand-in for the Unity engine's running part: the host (not a Unity class) that holds the one world,
// the build list of scenes, loads them, runs frames (1/50 s) with Awake/Start/FixedUpdate/Update,
// invokes, coroutines and engine motion, and takes the input and contacts that the example delivers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		public static List<string> errors = new List<string> ();
		public static bool mouseDown;
		public static Vector3 mouse;
		public static HashSet<string> held = new HashSet<string> ();
		internal static List<GameObject> world = new List<GameObject> ();
		internal static System.Random rng = new System.Random (1);
		internal static double time;
		internal static int loaded;
		internal static readonly object Missing = new object ();
		internal static List<Invoke> invokes = new List<Invoke> ();
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<Object, double>> dooms = new List<KeyValuePair<Object, double>> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static bool building, inFrame;
		static object pending;
		static double fixedTime;
		static int frame;

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public Invoke (MonoBehaviour owner, string method, double due, float rate) { this.owner = owner; this.method = method; this.due = due; this.rate = rate; }
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		// A fresh start of the engine: no objects, no prefs, time 0.
		public static void Reset () {
			world.Clear (); invokes.Clear (); routines.Clear (); dooms.Clear (); errors.Clear (); held.Clear ();
			PlayerPrefs.ints.Clear ();
			Time.timeScale = 1;
			time = fixedTime = 0;
			rng = new System.Random (1);
			mouseDown = false;
			pending = null;
			loaded = 0;
		}

		// Loads a scene by index or name: at the end of the frame, or at once outside a frame.
		public static void Load (object level) {
			if (inFrame) { pending = level; return; }
			int i = level is int n ? n : scenes.FindIndex (s => s.Key == (string)level);
			if (i < 0 || i >= scenes.Count || scenes[i].Value == null) {
				Console.WriteLine ("Scene " + level + " is not built");
				return;
			}
			foreach (GameObject g in world.ToArray ())
				if (g.transform.parent == null && !g.keep) Kill (g);
			loaded = i;
			building = true;
			try { scenes[i].Value (); } finally { building = false; }
			foreach (GameObject g in world.ToArray ())
				if (g.activeInHierarchy) foreach (var m in g.components.OfType<MonoBehaviour> ().ToArray ()) Awake (m);
		}

		public static void Frame () {
			inFrame = true;
			frame++;
			time += Time.deltaTime;
			foreach (var m in Behaviours ())
				if (Runs (m) && !m.started) {
					m.started = true;
					Send (m, "Start");
				}
			for (; fixedTime + Time.fixedDeltaTime <= time + 1e-6; fixedTime += Time.fixedDeltaTime)
				foreach (var m in Behaviours ()) if (Runs (m) && m.started) Call (m, "FixedUpdate");
			foreach (var m in Behaviours ()) if (Runs (m) && m.started) Call (m, "Update");
			foreach (Invoke i in invokes.ToArray ())
				if (!Live (i.owner)) invokes.Remove (i);
				else if (i.due <= time + 1e-6 && invokes.Contains (i)) {
					i.due += i.rate;
					Call (i.owner, i.method);
				}
			foreach (Routine r in routines.ToArray ())
				if (!Live (r.owner)) routines.Remove (r);
				else if (r.frame != frame && r.wake <= time + 1e-6) Step (r);
			foreach (GameObject g in world.ToArray ())
				if (g.activeInHierarchy) foreach (var c in g.components.OfType<Behaviour> ().ToArray ()) if (c.enabled) c.Tick ();
			foreach (var d in dooms.ToArray ())
				if (d.Value <= time + 1e-6) { dooms.Remove (d); Object.Destroy (d.Key); }
			mouseDown = false;
			inFrame = false;
			if (pending != null) { object l = pending; pending = null; Load (l); }
		}

		public static void Run (float seconds) {
			for (int n = (int)Math.Round (seconds / 0.02); n > 0; n--) Frame ();
		}

		// The mouse goes down for one frame over ground point (x, 0, z).
		public static void Click (float x, float z) {
			mouse = new Vector3 (x, z, 0);
			mouseDown = true;
		}

		// Delivers a contact message to a's scripts, when both colliders are on.
		public static bool Contact (GameObject a, GameObject b, string message) {
			if (!Touches (a) || !Touches (b)) return false;
			object arg = message == "OnCollisionEnter" ? new Collision { collider = b.collider } : b.collider;
			foreach (var m in a.components.OfType<MonoBehaviour> ().ToArray ()) Call (m, message, arg);
			return true;
		}

		// a touches b (OnTriggerStay) after every frame for the time; false if they never touched.
		public static bool Stay (string a, string b, float seconds) {
			bool touched = false;
			for (int n = (int)Math.Round (seconds / 0.02); n > 0; n--) {
				Frame ();
				touched |= Contact (GameObject.Find (a), GameObject.Find (b), "OnTriggerStay");
			}
			return touched;
		}

		// Of the objects of that name, the first whose collider is on; null if none is.
		public static GameObject Touchable (string name) { return world.FirstOrDefault (g => g.name == name && Touches (g)); }
		static bool Touches (GameObject g) { return g && g.activeInHierarchy && g.collider && g.collider.enabled; }

		public static Component[] Components (GameObject g) { return g.components.ToArray (); }
		public static Dictionary<string, object> Parameters (Animator a) { return a.parameters; }

		static List<MonoBehaviour> Behaviours () {
			return world.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}
		static bool Live (MonoBehaviour m) { return !m.destroyed && m.gameObject.activeInHierarchy; }
		static bool Runs (MonoBehaviour m) { return Live (m) && m.enabled; }

		internal static void Awake (MonoBehaviour m) {
			if (building || m.awoken || !Live (m)) return;
			m.awoken = true;
			Call (m, "Awake");
		}
		internal static void Wake (GameObject g) {
			if (building || !g.activeInHierarchy) return;
			foreach (var m in g.components.OfType<MonoBehaviour> ().ToArray ()) Awake (m);
			foreach (Transform t in g.transform) Wake (t.gameObject);
		}
		internal static void Kill (GameObject g) {
			if (g.destroyed) return;
			foreach (Transform t in g.transform) Kill (t.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			g.transform.parent = null;
			world.Remove (g);
		}
		internal static void Doom (Object o, float t) { dooms.Add (new KeyValuePair<Object, double> (o, time + t)); }

		internal static void Start (MonoBehaviour m, IEnumerator body) { Step (new Routine { owner = m, body = body }); }
		static void Step (Routine r) {
			r.frame = frame;
			bool more;
			try { more = r.body.MoveNext (); }
			catch (Exception e) { Log (e, r.owner.GetType ().Name + " coroutine"); more = false; }
			if (!more) { routines.Remove (r); return; }
			r.wake = r.body.Current is WaitForSeconds w ? time + w.seconds : time;
			if (!routines.Contains (r)) routines.Add (r);
		}

		// Calls a script's method by name; one that returns IEnumerator runs as a coroutine, as in Unity.
		internal static object Send (MonoBehaviour m, string name, object arg = null) {
			object r = Call (m, name, arg == null ? new object[0] : new[] { arg });
			if (r is IEnumerator e) Start (m, e);
			return r;
		}

		// Calls a method by name at any access level; Missing when the target has none.
		internal static object Call (object target, string name, params object[] args) {
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo mi)) {
				for (Type t = type; t != null && mi == null; t = t.BaseType)
					mi = t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				methods[(type, name)] = mi;
			}
			if (mi == null) return Missing;
			ParameterInfo[] ps = mi.GetParameters ();
			object[] a = new object[ps.Length];
			for (int i = 0; i < a.Length && i < args.Length; i++)
				a[i] = args[i] is IConvertible && !ps[i].ParameterType.IsInstanceOfType (args[i]) ? Convert.ChangeType (args[i], ps[i].ParameterType) : args[i];
			try { return mi.Invoke (mi.IsStatic ? null : target, a); }
			catch (TargetInvocationException e) { Log (e.InnerException, type.Name + "." + name); return null; }
		}
		static void Log (Exception e, string where) {
			string s = e.GetType ().Name + ": " + e.Message + " in " + where + " " + e.StackTrace?.Split ('\n')[0].Trim ();
			Console.WriteLine (s);
			errors.Add (s);
		}
	}
}
