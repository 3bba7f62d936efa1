/*
 * Tracks hit points for the player and for prisoners, telling them apart by tag. Start reads
 * difficulty and level number from the GeneratePrisoners object to set MaxHealth and
 * noOfHitstoDie, then fills currentHealth. DecreaseHealth, called once per landed hit, lowers
 * health, plays the hit animation, shrinks a prisoner's bar or the player's slider and starts
 * PrisonerDeath at zero. PrisonerDeath switches to a slowed end camera on the deciding death,
 * waits, counts prisoner deaths in a static counter shared by every instance, then ends the level
 * as failed or complete.
 */
using UnityEngine;
using System.Collections;

public class HealthScript : MonoBehaviour {

	private Animator anim;

	public float MaxHealth = 100;
	public float currentHealth = 100;

	public GameObject Bar;
	private GeneratePrisoners GPrisoner;
	private float maxBarScale;
	public bool isDead;

	/// <summary>
	/// Static, so every prisoner adds to one total; game over and game complete reset it to 0.
	/// </summary>
	public static int prisonerDeathCount = 0;

	public int noOfHitstoDie;
	private bool isHit;

	public UnityEngine.UI.Slider PlayerSlider;

	private float decValue;

	// Use this for initialization
	void Start () {	
		if (this.gameObject.tag == "Player") // once a level: prisoners start as they spawn, after some have died
			prisonerDeathCount = 0;

		GPrisoner = GameObject.Find ("generatePrisons").GetComponent<GeneratePrisoners>();
		print (GPrisoner.prisonersCount);

		anim = this.GetComponent<Animator> ();

		// Must come after GPrisoner is found, since prisoner cases read its levelNumber, and
		// before currentHealth is filled from MaxHealth.
		SetValueToDecreaseWRTLevels ();

		currentHealth = MaxHealth;
		// The bar's full height, used to turn damage into bar length.
		maxBarScale = Bar.transform.localScale.y;

		if (this.gameObject.tag != "Player") { //if prisoners
			SetScaleOfBar();
		}
	}

	void Update(){
	}
		
	void SetValueToDecreaseWRTLevels(){

		// The player always gets 100 health; prisoners on level numbers outside 1 to 8 keep their
		// inspector values.
		if (this.gameObject.tag == "Player") {
			MaxHealth = 100;
			noOfHitstoDie = 30;
		} else if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Easy) {
			// Example: Easy level 3 gives MaxHealth 100 and noOfHitstoDie 3.
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 50;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 50;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 100;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 100;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 160;
				break;
			}
		} else if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Medium) {
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 70;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 70;
				break;                               
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 150;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 150;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 150;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 180;
				break;
			}
		} else if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Hard) {
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 100;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 100;
				break;      
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 150;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 150;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 180;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 180;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 180;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 200;
				break;
			}
		}
	}
		
	void OnCollisionEnter(Collision col){
	}


	/// <summary>
	/// Prisoner example: MaxHealth 100, full bar 1 and a bare-handed player hit of 30 give steps of
	/// 0.3, so the bar goes 1, 0.7, 0.4, 0.1 and the fourth hit is clamped to 0.1, emptying it.
	/// </summary>
	public void DecreaseHealth(float value){
											
		currentHealth -= value;
		print ("HEALTH" + currentHealth);
		PlayHitAnimation ();

		if (this.gameObject.tag == "Prisoner") {

			decValue = (value / MaxHealth) * maxBarScale;
			// Clamps the step so the bar's y scale ends at exactly 0 and never goes negative.
			if (Bar.transform.localScale.y - decValue < 0) {
				decValue = Bar.transform.localScale.y;
			}

			Bar.transform.localScale = new Vector3 (Bar.transform.localScale.x, 
				Bar.transform.localScale.y - decValue, Bar.transform.localScale.z);

			// A prisoner's death is decided by the bar, not by currentHealth.
			if (Bar.transform.localScale.y <= 0) { //player or prisoners don't have health 
				if (this.gameObject.tag == "Player") {
					if (GPrisoner.CanDie == true && isDead == false) {
						StartCoroutine (PrisonerDeath ());
					}
				} else {
					if (isDead == false) {
						StartCoroutine (PrisonerDeath ());
					}
				}
			}
		} else if (this.gameObject.tag == "Player") {
			// The slider shows the health fraction: with MaxHealth 100 and prisoner hits of 10,
			// the tenth hit brings it to 0.
			PlayerSlider.value = (currentHealth / MaxHealth);

			if (PlayerSlider.value <= 0) { //player or prisoners don't have health 
				if (this.gameObject.tag == "Player") {
					// The player can only die while GPrisoner.CanDie is true.
					if (GPrisoner.CanDie == true && isDead == false) {
						StartCoroutine (PrisonerDeath ());
					}
				} else {
					if (isDead == false) {
						StartCoroutine (PrisonerDeath ());
					}
				}
			}
		}

		// From level 3 on, the first hit on this object schedules EnableAttacking once; isHit is
		// never cleared.
		if (GPrisoner.levelNumber >= 3 && isHit == false) {
			isHit = true;
			StartCoroutine (EnableAttacking());
		}
	}
		
	void SetScaleOfBar(){
		decValue =  Bar.transform.localScale.y / noOfHitstoDie;
	}

	public void PlayHitAnimation(){                              
		anim.SetBool ("GettingHit", true);

		StartCoroutine ("DisableHitAnimation");

	} 


	IEnumerator PrisonerDeath(){

		// Set first so later hits do not start a second death coroutine.
		isDead = true;
		anim.SetBool ("PersonDead", true);

		if ( this.gameObject.tag == "Player") {
			print ("TIME SCALE CHANGED");

			Time.timeScale = 0.3f;

			Camera.main.gameObject.SetActive (false);
			GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
		} else if (GPrisoner.levelNumber == 8) {
			print ("LEVEL 8");
			if (prisonerDeathCount + 1 >= GPrisoner.prisonersCount + 1) {
				
				Time.timeScale = 0.3f;

				Camera.main.gameObject.SetActive (false);
				GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
			}
		} else if (prisonerDeathCount + 1 >= GPrisoner.prisonersCount) {

			print ("TIME SCALE CHANGED");
			Time.timeScale = 0.3f;

			Camera.main.gameObject.SetActive (false);
		
			GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
		}

		// Turns off a dead prisoner's collider so it no longer blocks or takes hits.
		if (this.gameObject.GetComponent<CapsuleCollider> () && this.gameObject.tag != "Player")
			this.gameObject.GetComponent<CapsuleCollider> ().enabled = false;

		// Scaled time: at the 0.3 time scale set above this lasts 10 real seconds.
		yield return new WaitForSeconds(3);

		if (this.gameObject.tag != "Player") {
			Destroy (Bar.transform.parent.gameObject);
			this.gameObject.GetComponent<AIEnemyHit> ().enabled = false;
			prisonerDeathCount++;

			// Shows deaths over total, e.g. "3 / 5".
			GPrisoner.PrisonerCountText.text = prisonerDeathCount +" / "+ GPrisoner.prisonersCount;
		}

		print ("prisonerDeathCount"+prisonerDeathCount + "GPrisoner.prisonersCount"+ GPrisoner.prisonersCount);
		if (this.gameObject.tag == "Player") {
			callGameOver ();
		} else if (GPrisoner.levelNumber == 8) {
			print ("LEVEL 8");
			if (prisonerDeathCount >= GPrisoner.prisonersCount +1) {
				callGameComplete ();
			}
		} else if (prisonerDeathCount >= GPrisoner.prisonersCount) {
			callGameComplete ();
		}
	}

	/// <summary>
	/// Stores the next level as unlocked under the difficulty's name, only if higher: finishing
	/// Easy level 4 saves 5 when the stored value is below 5.
	/// </summary>
	void callGameComplete(){
		
		prisonerDeathCount = 0;
		GameObject.Find ("UIManager").GetComponent<UIManager>().RadarCam.SetActive (false);
		StopPrisonersAttacking ();

		//SAVE LEVEL COMPLETE
		if (GPrisoner.levelNumber + 1 > PlayerPrefs.GetInt (GeneratePrisoners.currentGameLevel.ToString ())) {
			PlayerPrefs.SetInt ("" + GeneratePrisoners.currentGameLevel.ToString (), GPrisoner.levelNumber + 1);
		}
			
		GameObject.Find ("Audios").transform.FindChild ("LevelSuccessSound").GetComponent<AudioSource>().Play ();
			
		GameObject.Find ("UIManager").GetComponent<UIManager>().ShowLevelSuccess ();

	}

	void callGameOver(){

		prisonerDeathCount = 0;
		GameObject.Find ("UIManager").GetComponent<UIManager>().RadarCam.SetActive (false);
		StopPrisonersAttacking ();
	 
		GameObject.Find ("Audios").transform.FindChild ("LevelFailSound").GetComponent<AudioSource>().Play ();

		GameObject.Find ("UIManager").GetComponent<UIManager>().ShowLevelFail ();

	}

	/// <summary>
	/// After 2 s, enables NavAgentMove on every Prisoner-tagged object that has one, so they start
	/// chasing.
	/// </summary>
	IEnumerator EnableAttacking(){

		yield return new WaitForSeconds (2f);

		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Prisoner")) {
			if(go.GetComponent<NavAgentMove>())
				go.GetComponent<NavAgentMove> ().enabled = true;
		}


	}

	/// <summary>
	/// The player's Animator is turned off only if the player has a HeroCtrl; every prisoner's
	/// AIEnemyHit is turned off.
	/// </summary>
	void StopPrisonersAttacking(){
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<HeroCtrl> ())
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>().enabled = false;

		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Prisoner")) {
			go.GetComponent<AIEnemyHit> ().enabled = false;
		}
	}
		
	/// <summary>
	/// Clears GettingHit 0.7 s after each hit.
	/// </summary>
	IEnumerator DisableHitAnimation(){
		yield return new WaitForSeconds(0.7f);
		anim.SetBool ("GettingHit", false);
	}

}
