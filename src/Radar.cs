/*
 * createRadarObjects copies the blip onto a target and parents the copy there, so it moves with
 * the target.
 */
using UnityEngine;

public class Radar : MonoBehaviour {

	public GameObject blip;

	public void createRadarObjects (GameObject target) {
		GameObject b = Instantiate (blip, target.transform.position, Quaternion.identity) as GameObject;
		b.transform.parent = target.transform;
	}
}
