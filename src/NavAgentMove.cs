/*
 * Steers a NavMeshAgent each frame: when police is false it heads for the point under a mouse
 * click, otherwise it follows FollowObject. Once the agent stands still within stopping distance
 * of FollowObject, it faces it, stops the walk animation and calls AIEnemyHit.Attack.
 */
using UnityEngine;

public class NavAgentMove : MonoBehaviour {

	NavMeshAgent agent;
	public GameObject FollowObject;
	public bool police;

	Animator anim;
	AIEnemyHit AIEnemH;

	public GameObject[] Wheels;

	// Use this for initialization
	void Start () {
		agent = this.GetComponent<NavMeshAgent> ();
		anim = this.GetComponent<Animator> ();
		AIEnemH = this.GetComponent<AIEnemyHit>();
	}
	
	// Update is called once per frame
	void Update () {


		if (!police) {
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					agent.SetDestination (hit.point);                 
				}
			}
		} else if (FollowObject) {
			agent.SetDestination (FollowObject.transform.position);                 
		} 


		if (FollowObject) {
				// Standing still and within agent.stoppingDistance counts as arrived; anything
				// else plays the walk animation.
				if (agent.velocity.magnitude <= 0 && Vector3.Distance (FollowObject.transform.position, this.gameObject.transform.position) <= agent.stoppingDistance) {
					if (FollowObject) {
						this.transform.LookAt (FollowObject.transform);
					}
					// Reaching an object named "Gangster" retargets to the Player and retags this
					// object "Prisoner", so the other scripts treat it as a prisoner.
					if (FollowObject.name == "Gangster") {
						print ("IT IS GANGSTER");

						FollowObject = GameObject.FindWithTag ("Player");
						this.gameObject.tag = "Prisoner";
					}
					anim.SetBool ("Walking", false);
					anim.SetFloat ("AxisY", 0);
					AIEnemH.Attack ();
				}else {
					anim.SetBool ("Walking", true);
					anim.SetFloat ("AxisY", 1);
				}
			
		}

	}
}
