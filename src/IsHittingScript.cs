/*
 * Copies the Animator's "Attack1" bool into isHitting each frame for weapon hits.
 */
using UnityEngine;

public class IsHittingScript : MonoBehaviour {

	public bool isHitting;

	void Update () {
		if (this.GetComponent<Animator>().GetBool ("Attack1")) {
			isHitting = true;
		}else
			isHitting = false;
	}

}
