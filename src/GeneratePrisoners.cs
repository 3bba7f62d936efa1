/*
 * Sets up one round of the prisoner level and spawns prisoners over time. Awake reads the chosen
 * level number and the static difficulty, then adjusts the player's animator, UI buttons and
 * weapons. PrisonersPositions turns difficulty and level number into several settings: a prisoner
 * count, movement and attack switches, a police count, shield and bat flags, and a random spawn
 * point near an object tagged PrisonerPosition. Start calls it once to learn the count and starts
 * one delayed GeneratePrisonersPrefab coroutine per prisoner. Each coroutine calls it again for a
 * fresh position, instantiates the prisoner, creates the police group on the first run only, and
 * sets which officer the prisoner follows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GeneratePrisoners : MonoBehaviour 
{
	public GameObject Player;
	public GameObject prisoner;
	public GameObject policeMan;
	public GameObject Gangster;

	/// <summary>
	/// Overwritten by PrisonersPositions for level numbers 1 to 8; for any other number it keeps
	/// its inspector value, which then decides how many spawn coroutines Start launches and the
	/// length of spawnedPrisoners.
	/// </summary>
	public int prisonersCount=0;
	/// <summary>
	/// Filled in Awake from the LevelSelected preference, defaulting to 1; values 1 to 8 have
	/// settings, any other value falls to the empty default cases.
	/// </summary>
	public int levelNumber=0;

	/// <summary>
	/// Set only for levels 5 to 7; it gates the follow-police assignment in the GREATER and OTHER
	/// branches.
	/// </summary>
	bool isPoliceAvail=false;
	/// <summary>
	/// True only for Hard levels 6 and 7, where each spawned prisoner gets ChangeEnemyWeaponState.
	/// </summary>
	bool prisonhasBat = false;
	/// <summary>
	/// True for every Hard level; each spawn then calls ShowShield on the player.
	/// </summary>
	bool hasShield = false;
	/// <summary>
	/// Spawn anchors tagged PrisonerPosition, indexed by rnint in 0..2, so levels 3 to 8 and police
	/// spawning need at least three of them.
	/// </summary>
	GameObject[] ReferenceObject;

	public RuntimeAnimatorController easyLevelAnimator;

	//to determine game level or mode
	public enum GameLevel
	{
		Easy,
		Medium,
		Hard,
	}
	/// <summary>
	/// Static, so it keeps its value across scene loads; Awake, PrisonersPositions,
	/// CheckCurrentWeapons and the cool-down switch all branch on it.
	/// </summary>
	public static GameLevel currentGameLevel;



	public Text PrisonerCountText;
	/// <summary>
	/// Number of police created by the first spawn; compared with prisonersCount to choose how
	/// prisoners are paired with police.
	/// </summary>
	int policeCount=0;
	/// <summary>
	/// Becomes true at the end of the first spawn coroutine, so later spawns reuse TempPolice
	/// instead of creating more police.
	/// </summary>
	bool isPoliceCreated=false;
	bool canCreatePolice = false;
	/// <summary>
	/// Enables NavAgentMove on each prisoner; false only for levels 3 and 4.
	/// </summary>
	bool canNavAgentMove=false;
	bool canAIEnemyHit = false;
	/// <summary>
	/// Public; cleared to false when police are spawned.
	/// </summary>
	public bool CanDie = true;
	/// <summary>
	/// Spawn point recomputed by every PrisonersPositions call, so each prisoner gets its own
	/// random spot.
	/// </summary>
	Vector3 positionPrisoners;
	/// <summary>
	/// Index 0..2 into ReferenceObject, re-rolled on each PrisonersPositions call; police created
	/// in the first coroutine use the value from that call.
	/// </summary>
	int rnint=0;
	/// <summary>
	/// Police instances; index j pairs with prisoner j when the counts match, otherwise indexes 0
	/// and 1 are the follow targets.
	/// </summary>
	GameObject[] TempPolice;
	/// <summary>
	/// Reallocated with length prisonersCount on every spawn, so it only ever holds the prisoner
	/// from the current coroutine.
	/// </summary>
	GameObject[] spawnedPrisoners;
	int policeINdex=0;

	int count;
	
	// Use this for initialization

	void Awake()
	{
		// The spawn delays use WaitForSeconds, which runs on scaled time, so a scale of 1 keeps
		// them at their stated length.
		Time.timeScale =1;
		levelNumber = PlayerPrefs.GetInt("LevelSelected",1);
		print("CURRENT MODE"+currentGameLevel +"CURRENT LEVEL NUM: "+levelNumber);

		//chang animator for level 

		if(currentGameLevel == GameLevel.Easy)
		{
			// Easy swaps the player's animator and hides the weapon button; a UIManager object
			// must exist in the scene for GameObject.Find to reach it.
			Player.GetComponent<Animator>().runtimeAnimatorController = easyLevelAnimator;
			GameObject.Find("UIManager").GetComponent<UIManager>().weaponBtn.SetActive(false);
		}

		if(currentGameLevel == GameLevel.Easy || currentGameLevel == GameLevel.Medium)
		{
			// Only Hard keeps the shield button, in line with hasShield being true only on Hard
			// levels.
			GameObject.Find("UIManager").GetComponent<UIManager>().shieldBtn.SetActive(false);
		}
		
		CheckCurrentWeapons();
	}
	void Start () 
	{
			
		ReferenceObject = new GameObject[3];
		// The array allocated above is replaced; ReferenceObject holds whatever
		// FindGameObjectsWithTag returns.
		ReferenceObject = GameObject.FindGameObjectsWithTag("PrisonerPosition");
		// Run once before spawning to learn prisonersCount; each coroutine runs it again.
		PrisonersPositions();
		// The first prisoner appears after 0.1 s; the loop starts at 1 so index 0 is not spawned
		// twice, and the rest appear at random times up to 15 s. Example: prisonersCount 3 starts
		// indices 0, 1 and 2.
		StartCoroutine(GeneratePrisonersPrefab(0,0.1f));

		for(int i = 1; i < prisonersCount; i++)
		{
			StartCoroutine(GeneratePrisonersPrefab(i, Random.Range(0.1f,15)));
		}
		// Shows HealthScript's static death count over the total; for example, a count of 0 with
		// three prisoners reads "0 / 3".
		PrisonerCountText.text = HealthScript.prisonerDeathCount+" / "+prisonersCount;
	}

	void PrisonersPositions()
	{
		// The int overload of Random.Range excludes the maximum, so rnint is 0, 1 or 2.
		rnint = Random.Range(0,3);

		if(currentGameLevel == GameLevel.Easy)
		{
			// Level 1 spawns at the template prisoner's own position, level 2 within 1 unit in x
			// and 5 in z of it, and later levels in a 12 to 20 unit square beside a random anchor.
			switch (levelNumber)
			{
				case 1:
					prisonersCount = 1;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = prisoner.transform.position;
					break;
				case 2:
					prisonersCount=3;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(prisoner.transform.position.x, prisoner.transform.position.x-1 ), prisoner.transform.position.y, Random.Range(prisoner.transform.position.z, prisoner.transform.position.z-5));
					break;
				case 3:
					prisonersCount = 3;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					// Example: an anchor at x 10, z 0 gives x between -6 and 10 and z between 0
					// and 16; y always comes from the template prisoner.
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-16), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+16));
					break;
				case 4:

					prisonersCount = 6;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-20 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+20));
					hasShield = false;
					break;

				case 5:
					prisonersCount = 2;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					// Easy level 5 pairs two prisoners with one officer; levels 6 and 7 give each
					// prisoner its own officer.
					canCreatePolice = true;
					policeCount = 1;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					hasShield = false;
					break;

				case 6:
					prisonersCount = 2;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 2;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = false;
					hasShield = false;
					break;

				case 7:
					prisonersCount = 5;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 5;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = false;
					hasShield = false;
					break;

				case 8:
					prisonersCount = 1;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = false;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					// Level 8 has no police; the coroutine activates the Gangster instead.
					break;
					
				default:
					break;
			}
			
		}
		else if(currentGameLevel == GameLevel.Medium)
		{
			// Same layout as Easy with more prisoners and police; levels 1 and 2 also turn on the
			// UIManager hint.
			switch (levelNumber)
			{
				case 1:
					prisonersCount = 1;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = prisoner.transform.position;
					GameObject.Find("UIManager").GetComponent<UIManager>().hint.SetActive(true);
					break;
				case 2:

					prisonersCount = 3;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(prisoner.transform.position.x, prisoner.transform.position.x-1 ), prisoner.transform.position.y, Random.Range(prisoner.transform.position.z, prisoner.transform.position.z-5));
					GameObject.Find("UIManager").GetComponent<UIManager>().hint.SetActive(true);
					break;
				case 3:

					prisonersCount = 5;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-16 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+16));
					break;
				case 4:

					prisonersCount = 8;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-20 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+20));
					hasShield = false;
					break;

				case 5:

					// Four prisoners and two police fall into the alternating even/odd pairing in
					// GeneratePrisonersPrefab.
					prisonersCount = 4;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 2;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					hasShield = false;
					break;

				case 6:

					prisonersCount = 4;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 4;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = false;
					hasShield = false;
					break;

				case 7:

					prisonersCount = 6;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 6;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = false;
					hasShield = false;
					break;

				case 8:

					prisonersCount = 2;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = false;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					break;	
				default:
					break;
			}

		}
		else if(currentGameLevel == GameLevel.Hard)
		{
			// Hard sets hasShield on every level, and levels 6 and 7 arm prisoners with a bat.
			switch (levelNumber)
			{
				case 1:
					prisonersCount = 1;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = prisoner.transform.position;
					hasShield = true;
					GameObject.Find("UIManager").GetComponent<UIManager>().hint.SetActive(true);
					break;
				case 2:

					prisonersCount = 3;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(prisoner.transform.position.x, prisoner.transform.position.x-1 ), prisoner.transform.position.y, Random.Range(prisoner.transform.position.z, prisoner.transform.position.z-5));
					hasShield = true;
					GameObject.Find("UIManager").GetComponent<UIManager>().hint.SetActive(true);
					break;
				case 3:

					prisonersCount = 7;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-16 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+16));
					hasShield = true;
					break;
				case 4:

					prisonersCount = 12;
					canNavAgentMove = false;
					canAIEnemyHit = true;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-20 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+20));
					hasShield = true;
					break;

				case 5:

					prisonersCount = 6;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 2;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					hasShield = true;
					break;

				case 6:

					prisonersCount = 8;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 8;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = true;
					hasShield = true;
					break;

				case 7:

					prisonersCount = 10;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = true;
					policeCount = 10;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					isPoliceAvail = true;
					prisonhasBat = true;
					hasShield = true;
					break;

				case 8:
					prisonersCount = 6;
					canNavAgentMove = true;
					canAIEnemyHit = true;
					canCreatePolice = false;
					positionPrisoners = new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x-12 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z+12));
					hasShield = true;
					break;
				default:
					break;
			}


		}
	}
	
	/// <summary>
	/// Spawns prisoner PrefabIndex after time seconds; PrefabIndex must be below prisonersCount
	/// because it indexes spawnedPrisoners and, when the police count equals the prisoner count,
	/// TempPolice.
	/// </summary>
	IEnumerator GeneratePrisonersPrefab(int PrefabIndex, float time)
	{
		yield return new WaitForSeconds(time);

		// Starts the buzzer only when it is not already sounding, so overlapping spawns do not
		// restart it.
		if(!GameObject.Find("Audios").transform.FindChild("Buzzer").GetComponent<AudioSource>().isPlaying)
			GameObject.Find("Audios").transform.FindChild("Buzzer").GetComponent<AudioSource>().Play();
		// Recomputes the flags and picks a fresh random position for this prisoner.
		PrisonersPositions();

		if(hasShield == true)
		{
			Player.GetComponent<ActiveWeapon>().ShowShield();
		}

		// The int overload excludes 6, so the speed is 2, 3, 4 or 5.
		float prisonerSpeed = Random.Range(2,6);
		spawnedPrisoners = new GameObject[prisonersCount];
		GameObject prefab = Instantiate(prisoner,positionPrisoners,prisoner.transform.rotation) as GameObject;
		Player.GetComponent<Radar>().createRadarObjects(prefab);
		spawnedPrisoners[PrefabIndex] = prefab;

		// The first coroutine to finish waiting creates every officer; nothing between here and
		// isPoliceCreated = true yields, so no other coroutine can run in between.
		if(!isPoliceCreated && canCreatePolice)
		{

			TempPolice = new GameObject[policeCount];
			
			for(int j = 0; j < policeCount; j++)
			{
				// Police spawn in a 22-unit square off the other side of the anchor: x from the
				// anchor to +22, z from the anchor to -22.
				GameObject police = Instantiate(policeMan, new Vector3(Random.Range(ReferenceObject[rnint].transform.position.x,ReferenceObject[rnint].transform.position.x+22 ), prisoner.transform.position.y, Random.Range(ReferenceObject[rnint].transform.position.z, ReferenceObject[rnint].transform.position.z-22)),prisoner.transform.rotation) as GameObject;
				TempPolice[j] = police;
				police.SetActive(true);
				// Child objects 0 and 1, HeroCamera and HeroCtrl are switched off on each police
				// copy.
				police.transform.GetChild(0).gameObject.SetActive(false);
				police.transform.GetChild(1).gameObject.SetActive(false);
				police.GetComponent<HeroCamera>().enabled = false;
				police.GetComponent<HeroCtrl>().enabled = false;
				this.CanDie = false;
			}

		}

		// Equal counts give prisoner i police i; for example, Hard level 6 has 8 of each.
		if(canCreatePolice && policeCount == prisonersCount)
		{
			print ("EQUAL");
			spawnedPrisoners[PrefabIndex].GetComponent<NavAgentMove>().FollowObject = TempPolice[PrefabIndex];
		}
		else if(canCreatePolice && policeCount > 1)
		{
			
			print ("GREATER");
			if(isPoliceAvail)
			{
				// More than one officer but fewer than prisoners: even indexes follow police 0 and
				// odd indexes follow police 1. For example, Medium level 5, prisoner 3 gives 3 % 2
				// = 1, so it follows TempPolice[1].
				if(PrefabIndex%2 == 0)
				{
					spawnedPrisoners[PrefabIndex].GetComponent<NavAgentMove>().FollowObject = TempPolice[0];
				}
				else
				{
					spawnedPrisoners[PrefabIndex].GetComponent<NavAgentMove>().FollowObject = TempPolice[1];
				}
			}
			
		}
		else if(canCreatePolice)
		{
			print ("OTHER");
			if(isPoliceAvail)
			{
				// With a single officer, only this call's prisoner is non-null in the freshly
				// allocated array, and it gets police 0 as its target.
				foreach(GameObject spawnedPrisoner in spawnedPrisoners)
				{
					if(spawnedPrisoner != null)
					{
						spawnedPrisoner.GetComponent<NavAgentMove>().FollowObject = TempPolice[0];
					}
				}
			}
		}

		// Levels 1 to 4 enable idle animations on every difficulty.
		if(levelNumber == 1 || levelNumber == 2 || levelNumber ==3 || levelNumber == 4)
		{
			prefab.GetComponent<RandomIdleAnim>().enabled = true;
		}

		// On level 8, every spawn reactivates the Gangster and sets its speed to 6.
		if(levelNumber == 8)
		{
			Gangster.SetActive(true);
			Gangster.GetComponent<NavMeshAgent>().speed = 6;
		}
		isPoliceCreated = true;
		prefab.SetActive(true);
		prefab.GetComponent<NavAgentMove>().enabled = canNavAgentMove;
		prefab.GetComponent<AIEnemyHit>().enabled = canAIEnemyHit;

		// Attack cool-downs shrink with difficulty: prisoners get 3, 2.5 and 2, and the Gangster
		// gets 3, 2 and 1.5. The Gangster is written on every level, so it must always be
		// assigned.
		switch(currentGameLevel)
		{
			case GameLevel.Easy :
				prefab.GetComponent<AIEnemyHit>().attackCoolDown = 3;
				Gangster.GetComponent<AIEnemyHit>().attackCoolDown = 3;
			break;
			case GameLevel.Medium :
				prefab.GetComponent<AIEnemyHit>().attackCoolDown = 2.5f;
				Gangster.GetComponent<AIEnemyHit>().attackCoolDown = 2;
			break;
			case GameLevel.Hard :
				prefab.GetComponent<AIEnemyHit>().attackCoolDown = 2;
				Gangster.GetComponent<AIEnemyHit>().attackCoolDown = 1.5f;
			break;
			default:
				prefab.GetComponent<AIEnemyHit>().attackCoolDown = 2;
				Gangster.GetComponent<AIEnemyHit>().attackCoolDown = 3;
			break;
		}

		// Each prisoner keeps the random speed rolled at the start of its own coroutine.
		prefab.GetComponent<NavMeshAgent>().speed = prisonerSpeed;
		if(prisonhasBat == true)
		{	
			prefab.GetComponent<ActiveWeapon>().ChangeEnemyWeaponState();
		}

	}

	/// <summary>
	/// Medium and Hard start the player's NextWeapon coroutine and show the weapon; Easy and any
	/// other value leave the player's weapons untouched.
	/// </summary>
	void CheckCurrentWeapons()
	{
		switch(currentGameLevel)
		{
			case GameLevel.Easy :
			{

			}
			break;
			case GameLevel.Medium :
			{
				// StartCoroutine with a string finds the method by name on HeroCtrl, so renaming
				// NextWeapon there breaks this call without a compile error.
				Player.GetComponent<HeroCtrl>().StartCoroutine("NextWeapon");
				Player.GetComponent<ActiveWeapon>().ShowWeapon();
			}
			break;
			case GameLevel.Hard :
			{
				
				Player.GetComponent<HeroCtrl>().StartCoroutine("NextWeapon");
				Player.GetComponent<ActiveWeapon>().ShowWeapon();

			}
			break;
			default:
			{

			}
			break;
		}
	}

	void NumbersOfPrisoners()
	{
		prisonersCount =1;
	}
	
	
	void Update () 
	{
		
	}

}
