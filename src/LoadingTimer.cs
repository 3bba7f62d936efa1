/*
 * Counts Awake calls in a static shared by all instances and kept across scene loads.
 */
using UnityEngine;

public class LoadingTimer : MonoBehaviour {

	public static int iterator;

	void Awake () {
		iterator++;
	}
}
