// Stand-in for the Unity engine's built-in parts (UnityEngine): animator, audio, camera, nav agent,
// physics bodies and art placeholders. Not Unity: no rendering, sound, physics solver or clips.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		internal Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public int state;

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public float GetFloat (string name) { return parameters.TryGetValue (name, out object v) ? (float)v : 0; }
		public void Play (int stateNameHash) { state = stateNameHash; }
		internal override void Cloned () { parameters = new Dictionary<string, object> (parameters); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// This only sets isPlaying, which stays true until Stop, unlike Unity, where it turns
		/// false once a non-looping clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main {
			get { return Host.world.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled); }
		}
		// A ray straight down over ground point (x, 0, y).
		public Ray ScreenPointToRay (Vector3 position) {
			// The camera's own position, rotation and field of view are ignored, unlike Unity,
			// which casts the ray from the camera through that screen point.
			return new Ray { origin = new Vector3 (position.x, 100, position.y), direction = new Vector3 (0, -1, 0) };
		}
	}

	// Moves its transform straight to the destination at speed, stopping within stoppingDistance.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 velocity;
		Vector3 destination;
		bool going;

		public bool SetDestination (Vector3 target) { destination = target; going = true; return true; }
		internal override void Tick () {
			velocity = Vector3.zero;
			Vector3 d = destination - transform.position;
			float dist = d.magnitude, step = speed * Time.deltaTime;
			if (!going || dist <= stoppingDistance || step <= 0) return;
			Vector3 move = step >= dist ? d : d * (step / dist);
			transform.position += move;
			velocity = move * (1 / Time.deltaTime);
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Behaviour { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Renderer : Behaviour { }

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}
}
