/*
 * Each frame, Fire1 drives the Animator's Attack1 bool, and while the shield is active Fire2 sets
 * isShieldActive; NextWeapon swaps to the next weapon, wrapping index 1 of 2 to 0.
 */
using UnityEngine;
using System.Collections;

public class HeroCtrl : MonoBehaviour {

	public GameObject[] weapons;
	int currentWeapon;

	void Update () {
		GetComponent<Animator>().SetBool ("Attack1", Input.GetButton ("Fire1"));
		ActiveWeapon aw = GetComponent<ActiveWeapon>();
		if (aw.Shield.activeSelf) {
			aw.isShieldActive = Input.GetButton ("Fire2");
		}
	}

	IEnumerator NextWeapon () {
		weapons[currentWeapon].SetActive (false);
		currentWeapon = (currentWeapon + 1) % weapons.Length;
		weapons[currentWeapon].SetActive (true);
		yield return null;
	}
}
