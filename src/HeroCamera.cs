/*
 * Each frame it puts cam at the offset from this object and turns it to face the object.
 */
using UnityEngine;

public class HeroCamera : MonoBehaviour {

	public Transform cam;
	public Vector3 offset = new Vector3 (0, 10, -8);

	void Update () {
		cam.position = transform.position + offset;
		cam.LookAt (transform);
	}
}
