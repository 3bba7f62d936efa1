/*
 * Limits an enemy's swings: Attack sets the Animator's Attack1 bool at most once per
 * attackCoolDown, and a coroutine clears it half a second later.
 */
using UnityEngine;
using System.Collections;

public class AIEnemyHit : MonoBehaviour {

	public float attackCoolDown = 2;
	/// <summary>
	/// Starting at -100 lets the first Attack swing at once.
	/// </summary>
	float lastAttack = -100;

	// Called every frame while in reach: one swing per cool-down.
	public void Attack () {
		if (!enabled || Time.time - lastAttack < attackCoolDown) {
			return;
		}
		lastAttack = Time.time;
		GetComponent<Animator>().SetBool ("Attack1", true);
		StartCoroutine ("EndAttack");
	}

	IEnumerator EndAttack () {
		yield return new WaitForSeconds (0.5f);
		GetComponent<Animator>().SetBool ("Attack1", false);
	}
}
