/*
 * Handles this man hitting an object tagged "Player" while canCollide is set. In levels 1–3 he
 * stops, plays the enter-car animation, loses gravity and his capsule collider, and starts the
 * "car2" animator. In other levels he is destroyed.
 */
using UnityEngine;

public class ManCollision : MonoBehaviour
{
	GameManager GM;
	public bool canCollide;
// Use this for initialization
void Start ()
	{
		GM = GameObject.Find ("GameManager").GetComponent <GameManager>();
	
	}
	
// Update is called once per frame
void Update ()
	{
	
	}
	
	void OnCollisionEnter(Collision ColObj)
	{
		print (ColObj.gameObject.tag);
		if(canCollide && ColObj.gameObject.tag == "Player")
		{
				if(GM.CurrentLevelNum ==1 || GM.CurrentLevelNum ==2 || GM.CurrentLevelNum ==3)
				{
					gameObject.GetComponent<Animator>().SetFloat("Speed",0);
					gameObject.GetComponent<Animator>().SetBool("EnterCar",true);
					gameObject.rigidbody.useGravity = false;
					gameObject.GetComponent<CapsuleCollider>().enabled = false;
					// The player's parent must have a child named "car2" with an Animator.
					ColObj.transform.parent.transform.FindChild("car2").GetComponent<Animator>().enabled = true;
					ColObj.transform.parent.transform.FindChild("car2").GetComponent<Animator>().Play(0);
				}
				else {
				Destroy (gameObject);
				}
		}
	}
	
	void OnTriggerEnter(Collider col) {
		
	}
}
