/*
 * Deals damage from a weapon's trigger collider. Start fixes the damage from the root's tag and
 * hasBat: 10 or 20 for prisoners, 30 or 40 for the player. On contact with an object under a
 * different root tag, a landed hit needs the root's IsHittingScript to report an attack. It then
 * damages an unshielded player, or damages a prisoner, turns it toward the player and spawns
 * effects. Other animated objects play a 0.7 s hit animation and can be sent after the attacker
 * through PolicePrefatHit.
 */
using UnityEngine;
using System.Collections;

public class WeaponHit : MonoBehaviour {

	private AIEnemyHit parentHit;
	public bool hasBat;
	private float healthDecValue;
	private GameObject _particleList;
	public GameObject[] particlesList;

	void Start(){
		_particleList = GameObject.Find ("ParticleList");

		if (this.gameObject.transform.root.tag == "Prisoner") {
			parentHit = this.GetComponentInParent<AIEnemyHit>();
			if (hasBat) {
				healthDecValue = 20;
			} else {
				healthDecValue = 10;
			}

		} else if (this.gameObject.transform.root.tag == "Player") {
			if (hasBat) {
				healthDecValue = 40;
			} else {
				healthDecValue = 30;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider CollisionObject){
		// Skips the weapon's own root and any root with the same tag, so prisoners never hurt each
		// other.
		if(CollisionObject.gameObject != this.gameObject.transform.root.gameObject && this.gameObject.transform.root.tag != CollisionObject.transform.root.tag ) {
				
				if (CollisionObject.gameObject.tag == "Player") {
					if (CollisionObject.gameObject.GetComponent<ActiveWeapon>().isShieldActive == false) {
						print (CollisionObject.name + healthDecValue);

						// Damage needs both an active attack and a living target.
						if (this.gameObject.transform.root.GetComponent<IsHittingScript>().isHitting == true && CollisionObject.GetComponent<HealthScript> ().isDead == false) {
							CollisionObject.gameObject.GetComponent<HealthScript> ().DecreaseHealth (healthDecValue);
						}
					}
				} else if (CollisionObject.gameObject.tag == "Prisoner") {

					print (CollisionObject.name + healthDecValue);

					if (this.gameObject.transform.root.GetComponent<IsHittingScript>().isHitting == true) {

						if (CollisionObject.GetComponent<HealthScript> ().isDead == false) {
							// A prisoner hit by the player starts following the player.
							if(CollisionObject.GetComponent<NavAgentMove>() && this.gameObject.transform.root.tag == "Player")
								CollisionObject.GetComponent<NavAgentMove> ().FollowObject = this.gameObject.transform.root.gameObject;
							CollisionObject.gameObject.GetComponent<HealthScript> ().DecreaseHealth (healthDecValue);
						}
						// The effects play on every attacking hit, even on a prisoner already
						// dead.
						GettingHitEffect (CollisionObject);
					}

				} else if (CollisionObject.GetComponent<Animator> ()) {
					if (CollisionObject.GetComponent<PolicePrefatHit> ()) {
						CollisionObject.GetComponent<PolicePrefatHit> ().StartHit (this.gameObject.transform.root.gameObject);
					}
					CollisionObject.GetComponent<Animator> ().SetBool ("GettingHit", true);
					StartCoroutine (StopHit (CollisionObject.gameObject));
				}
					
		}
	}

	IEnumerator StopHit(GameObject GO){
		yield return new WaitForSeconds (0.7f);
		GO.GetComponent<Animator> ().SetBool ("GettingHit", false);
	} 

	void GettingHitEffect(Collider col){
		Vector3 pos = new Vector3(col.transform.position.x, col.transform.position.y +3, col.transform.position.z);

		// The integer Random.Range excludes its upper bound: index 0 to 8 here and 0 to 2 for the
		// sound; both spawned particles are destroyed after 3 s.
		GameObject _particle = _particleList.GetComponent<AssignPArticleList> ().particlesList [Random.Range(0,9)].gameObject;
		GameObject _particle1 = _particleList.GetComponent<AssignPArticleList> ().bloodParticle;
		GameObject particle = Instantiate (_particle, pos, col.transform.rotation) as GameObject;
		GameObject particle1 = Instantiate (_particle1, pos, col.transform.rotation) as GameObject;

		_particleList.GetComponent<AssignPArticleList> ().HitSound.clip = _particleList.GetComponent<AssignPArticleList> ().soundList [Random.Range(0,3)];
		_particleList.GetComponent<AssignPArticleList> ().HitSound.Play ();

		Destroy (particle, 3);
		Destroy (particle1, 3);

	}
}
