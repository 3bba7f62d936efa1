// Stand-in for the NGUI tweens: an enabled tween plays toward its end over duration in unscaled time,
// applies its value each frame, then disables itself and runs its onFinished delegates.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	MonoBehaviour target;
	string method;
	public EventDelegate (MonoBehaviour target, string methodName) { this.target = target; method = methodName; }
	public void Execute () { Host.Call (target, method); }
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	int direction = 1;

	public void PlayForward () { direction = 1; enabled = true; }
	public void PlayReverse () { direction = -1; enabled = true; }
	void Update () {
		// The tween advances a fixed 0.02 per Update whatever the frame's real time, unlike NGUI,
		// which steps by the elapsed frame time, scaled or unscaled.
		tweenFactor = duration > 0 ? Mathf.Clamp01 (tweenFactor + direction * 0.02f / duration) : (direction + 1) / 2;
		Sample (tweenFactor);
		if (tweenFactor == (direction + 1) / 2) {
			enabled = false;
			foreach (EventDelegate d in onFinished.ToArray ()) d.Execute ();
		}
	}
	protected abstract void Sample (float factor);
	internal override void Cloned () { onFinished = new List<EventDelegate> (onFinished); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float f) { transform.position = Vector3.Lerp (from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;
	protected override void Sample (float f) { transform.localScale = Vector3.Lerp (from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float f) { transform.rotation = Quaternion.Euler (Vector3.Lerp (from, to, f)); }
}

public class TweenVolume : UITweener
{
	public float from, to = 1;
	protected override void Sample (float f) { GetComponent<AudioSource> ().volume = Mathf.Lerp (from, to, f); }
}

public class TweenFOV : UITweener
{
	public float from = 60, to = 60;
	protected override void Sample (float f) { GetComponent<Camera> ().fieldOfView = Mathf.Lerp (from, to, f); }
}
