/*
 * Drives a bank level in which cash places are revealed one at a time, and after the last one the
 * drive-car place appears; reaching it shows the success panel. Awake gathers the children of
 * CashPlacesParent into CashPlaces, hides all but the first and stores their count. CashPlaceDone,
 * run as a coroutine after each place is handled, moves on to the next place. The other methods
 * slide result and pause panels, open doors with tweens and handle buttons; each button plays the
 * tap sound when the "Sound" preference is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BankGameManager : MonoBehaviour {

	public GameObject Player;

	//Cash Place
	public GameObject CashPlacesParent; 
	/// <summary>
	/// Kept in child order under CashPlacesParent; the entry at currentCashPlace is the one shown.
	/// </summary>
	private List<GameObject> CashPlaces;
	public GameObject LastCashPlace;
	private int currentCashPlace;
	/// <summary>
	/// Counts places not yet done, starting at the total.
	/// </summary>
	private int CashPlacesCount;

	public GameObject DriveCarPlace;
	public GameObject GameplayUI;//GamePlay UI
	public GameObject LevelSuccessPanel;
	public GameObject LevelFailPanel;
	public GameObject PausePanel;

	private AudioSource btnTap;
	// Use this for initialization
	void Awake () {

		// A scene object named "Player", when found, replaces the inspector value.
		if (GameObject.Find ("Player"))
			Player = GameObject.Find ("Player");
		
		if (!Player) {
			print ("No Player Assigned");
		}

		CashPlaces = new List<GameObject>();
		foreach (Transform tr in CashPlacesParent.transform) {
			CashPlaces.Add (tr.gameObject);
			tr.gameObject.SetActive (false);
		}	

		// Needs at least one child under CashPlacesParent, or index 0 throws.
		CashPlaces [0].SetActive (true);
		CashPlacesCount = CashPlaces.Count;
		print ("Total Cash Places: " + CashPlacesCount);

		DriveCarPlace.SetActive (false);
		btnTap = GameObject.Find ("BtnTap").GetComponent<AudioSource>();

	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Example with 3 places: the first done gives index 1 and count 2, so place 1 shows; after the
	/// third the count is 0 and DriveCarPlace appears instead.
	/// </summary>
	public IEnumerator CashPlaceDone(){
		yield return new WaitForSeconds (2.0f);
		currentCashPlace++;
		CashPlacesCount--;

		if (CashPlacesCount > 0) {
			CashPlaces [currentCashPlace].SetActive (true);
		} else {
			DriveCarPlace.SetActive (true);
		}
	}

	public void DrivePlaceReached(){

		ShowLevelSuccess ();
	}

	public void ShowLevelSuccess(){
		GameplayUI.SetActive (false);
		LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();

		// Started by name, so the ad call in ShowADSuccess runs 0.1 s after the panel starts
		// moving.
		StartCoroutine ("ShowADSuccess");
	}

	public void ShowLevelFail(){
		GameplayUI.SetActive (false);
		LevelFailPanel.GetComponent<TweenPosition>().PlayForward();

		StartCoroutine ("ShowADFail");
	}

	IEnumerator ShowADSuccess(){

		yield return new WaitForSeconds(0.1f);

		SelteMex.MelrovikAds.showUnityVideo();
	}

	IEnumerator ShowADFail(){

		yield return new WaitForSeconds(0.1f);

		SelteMex.MelrovikAds.showUnityVideo();
	}

	public TweenPosition FirstDoorAnimation;
	public TweenRotation SecondDoorAnimation;
	/// <summary>
	/// Callers must run this with StartCoroutine; the door tween starts 1.5 s later.
	/// </summary>
	public IEnumerator OpenFirstDoor(){
		yield return new WaitForSeconds (1.5f);
		print ("PLAY DOOR ANIMATION");
		FirstDoorAnimation.PlayForward ();
	}

	public IEnumerator OpenSecondDoor(){
		yield return new WaitForSeconds (1.5f);
		print ("PLAY SECONT DOOR ANIMATION");
		SecondDoorAnimation.PlayForward ();
		// The second door's parent has its own TweenRotation, played together with the door's.
		SecondDoorAnimation.transform.parent.GetComponent<TweenRotation> ().PlayForward ();
	}

	public void PauseBtnPressed(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			btnTap.Play ();
		}
		// A time scale of 0 also stalls WaitForSeconds coroutines until Resume sets it back to 1.
		Time.timeScale = 0.0f;
		PausePanel.GetComponent<TweenPosition>().PlayForward();
		GameplayUI.SetActive (false);
		AlternateAdCall.CallInterstitialAd("Pause");
	}

	public void ResumeBtnPressed(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			btnTap.Play ();
		}
		Time.timeScale = 1.0f;

		PausePanel.GetComponent<TweenPosition>().PlayReverse();
		GameplayUI.SetActive (true);
	}

	public void RestartBtnPressed(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			btnTap.Play ();
		}
		// Time.timeScale outlives scene loads, so it is reset before reloading.
		Time.timeScale = 1.0f;
	
		Application.LoadLevel (Application.loadedLevel);
	}
	public void NextBtnPressed(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			btnTap.Play ();
		}
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt ("CurrentLevel",1);
		Application.LoadLevel (1);
	}

	public void HomeBtnPressed(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			btnTap.Play ();
		}
		Time.timeScale = 1.0f;
		Application.LoadLevel (0);
	}

	public void EnableGamePlayUI(){
		
		GameplayUI.SetActive (true);
	}

	public void DisableGamePlayUI(){
		GameplayUI.SetActive (false);
	}
}
