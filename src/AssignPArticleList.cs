/*
 * Holds the hit particles, a blood particle, a hit sound source and clips.
 */
using UnityEngine;

public class AssignPArticleList : MonoBehaviour {

	public GameObject[] particlesList;
	public GameObject bloodParticle;
	public AudioSource HitSound;
	public AudioClip[] soundList;
}
