// Stand-in for the Unity engine's object model (UnityEngine): objects, components, transforms and the
// static services the scripts call. Not Unity: only the members the scripts use, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator == (Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		internal Object Clone () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Destroy with no delay takes effect at once here, so the object or component is gone
		/// before the next line runs, unlike Unity, which destroys it after the current update
		/// loop.
		/// </summary>
		public static void Destroy (Object o, float t = 0) {
			if (t > 0) Host.Doom (o, t);
			else if (o is GameObject g) Host.Kill (g);
			else if (o is Component c && o) { c.destroyed = true; c.gameObject.components.Remove (c); }
		}
		public static void DontDestroyOnLoad (Object o) {
			((o as Component)?.gameObject ?? (GameObject)o).keep = true;
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c) Remap (c, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake (copy);
			return map[original];
		}
		static GameObject Copy (GameObject s, Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject (s.name) { tag = s.tag, active = s.active };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.position = s.transform.position;
			g.transform.rotation = s.transform.rotation;
			g.transform.localScale = s.transform.localScale;
			g.transform.parent = parent;
			foreach (Component c in s.components.Skip (1)) {
				var n = (Component)c.Clone ();
				n.gameObject = g;
				if (n is MonoBehaviour m) m.awoken = m.started = false;
				n.Cloned ();
				g.components.Add (n);
				map[c] = n;
			}
			foreach (Transform t in s.transform) Copy (t.gameObject, g.transform, map);
			return g;
		}
		// Fields that point into the original's hierarchy point into the copy's, as in Unity.
		static void Remap (Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (var f in t.GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (c);
					if (v is Object o && map.TryGetValue (o, out Object n)) f.SetValue (c, n);
					else if (v is Object[] a && a.Any (e => e is not null && map.ContainsKey (e))) {
						var b = (Object[])a.Clone ();
						for (int i = 0; i < b.Length; i++)
							if (b[i] is not null && map.TryGetValue (b[i], out Object m)) b[i] = m;
						f.SetValue (c, b);
					}
				}
		}
		public override bool Equals (object o) { return o is Object b && this == b; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.world.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			active = value;
			if (value) Host.Wake (this);
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour m && activeInHierarchy) Host.Awake (m);
			return c;
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public void SendMessage (string method, object arg = null) {
			bool found = false;
			foreach (var m in components.OfType<MonoBehaviour> ().ToArray ())
				found |= Host.Send (m, method, arg) != Host.Missing;
			// Prints the missing-receiver message to the console here, where Unity logs it as an
			// error.
			if (!found) Console.WriteLine ("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find (string name) { return Host.world.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.world.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> ()) return t.GetComponent<T> ();
			return null;
		}
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		internal virtual void Cloned () { }
		internal virtual void Tick () { }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 p;
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Moving a transform moves its children with it.
		public Vector3 position {
			get { return p; }
			set { Vector3 d = value - p; p = value; foreach (Transform c in children) c.position += d; }
		}
		public Transform parent {
			get { return up; }
			set { up?.children.Remove (this); up = value; value?.children.Add (this); }
		}
		public Transform root { get { return up == null ? this : up.root; } }
		public Transform GetChild (int i) { return children[i]; }
		public Transform FindChild (string n) { return children.FirstOrDefault (c => c.name == n); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
		public void LookAt (Transform target) {
			Vector3 d = target.position - p;
			// Only the yaw toward the target is set here, unlike Unity's LookAt, which also tilts
			// to face a target above or below.
			rotation = Quaternion.Euler (new Vector3 (0, (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { Host.Start (this, routine); }
		public void StartCoroutine (string method) { StartCoroutine (method, null); }
		public void StartCoroutine (string method, object arg) {
			Host.Send (this, method, arg);
		}
		public void InvokeRepeating (string method, float time, float repeatRate) { Host.invokes.Add (new Host.Invoke (this, method, Host.time + time, repeatRate)); }
		public void CancelInvoke (string method) { Host.invokes.RemoveAll (i => i.owner == this && i.method == method); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds scaled by timeScale here, unlike Unity, where
		/// deltaTime is the measured frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Host.time; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.loaded; } }
		public static void LoadLevel (int index) { Host.Load (index); }
		public static void LoadLevel (string name) { Host.Load (name); }
		/// <summary>
		/// Only prints the address here, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live in memory only and hold only ints here, unlike Unity, which saves them and
		/// also stores floats and strings.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Random
	{
		public static int Range (int min, int max) { return Host.rng.Next (min, max); }
		public static float Range (float min, float max) { return min + (max - min) * (float)Host.rng.NextDouble (); }
	}

	public static class Mathf
	{
		public static float Clamp01 (float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mouse; } }
		/// <summary>
		/// Only button 0 can ever report a press here, unlike Unity, where 1 and 2 are the right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.mouseDown; }
		public static bool GetButton (string name) { return Host.held.Contains (name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
		/// <summary>
		/// Angles are kept exactly as given, so -90 reads back as -90, unlike Unity, whose
		/// eulerAngles come back in 0 to 360 (here 270).
		/// </summary>
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
		public override string ToString () { return eulerAngles.ToString (); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// The only surface is the ground plane y = 0.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { point = ray.origin + ray.direction * (ray.origin.y / -ray.direction.y) };
			return ray.direction.y < 0;
		}
	}
}
