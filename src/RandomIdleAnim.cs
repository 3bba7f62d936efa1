/*
 * While NavAgentMove is disabled, every 10 s or so of fixed time it switches off the current
 * RandomIdle bool and switches on a random one; once the agent is enabled it clears all four and
 * disables itself.
 */
using UnityEngine;

public class RandomIdleAnim : MonoBehaviour {

	private int lastIndex = 1;
	/// <summary>
	/// Starting at 5 makes the first switch come about 5 s in.
	/// </summary>
	private float currentTime = 5;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate(){
		if (this.gameObject.GetComponent<NavAgentMove> ().enabled == false) {
			if (currentTime <= 10) { 
				currentTime += Time.fixedDeltaTime;
			} else {
				currentTime = 0;
				this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle"+ lastIndex, false);
				// The integer Random.Range excludes its upper bound, giving 1 to 4.
				lastIndex = Random.Range (1, 5);
				this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle" + lastIndex, true);
			}
		} else {
			this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle1", false);
			this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle2", false);
			this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle3", false);
			this.gameObject.GetComponent<Animator>().SetBool ("RandomIdle4", false);
			this.enabled = false;
		}
	}
}
