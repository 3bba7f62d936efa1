/*
 * Reveals a fighter's weapon or shield object; ChangeEnemyWeaponState also sets the weapon's
 * WeaponHit hasBat before showing it.
 */
using UnityEngine;

public class ActiveWeapon : MonoBehaviour {

	public GameObject Weapon;
	public GameObject Shield;
	public bool isShieldActive;

	public void ShowWeapon () {
		Weapon.SetActive (true);
	}

	public void ShowShield () {
		Shield.SetActive (true);
	}

	public void ChangeEnemyWeaponState () {
		Weapon.GetComponent<WeaponHit>().hasBat = true;
		Weapon.SetActive (true);
	}
}
