/*
 * Runs the menu scene's flow between three screens kept in currentScreen: "Main", "Modes" and
 * "Levelselect". Start resets the time scale, requests interstitial ads, matches the "BGsound"
 * object and sound button to the "Sound" and "Music" prefs, and may open the rating popup. Each
 * move between screens plays position tweens and adds EnableBack to their onFinished lists, so
 * canPressBack, which gates BackBtnPressed, turns true only after a transition's tween finishes.
 * Choosing a difficulty sets GeneratePrisoners.currentGameLevel, which keys the unlock check.
 * Choosing a level stores it in "LevelSelected", and the level panel's finished tween leads
 * through RemoveTween and MovePlayer to loading "Level1".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ChartboostSDK;
public class MainMenu : MonoBehaviour
{
	public GameObject logo, SoundBtn,MusicBtn,settingsPopup;
	public Texture[] SoundText;
	AudioSource btnTap;
	public GameObject Indicators;
	int lstManNum;
	GameObject MAN;
	public GameObject ManStartPos;
	public GameObject  feedbackPopup;
	bool feedbackShow;
	public GameObject[] buttons;
	public GameObject Loading;
	public GameObject LevelSelection,modeSelection, player, Prisoner, CrosspromoImage;
	/// <summary>
	/// When true on Start, the intro is skipped and the mode screen opens directly; Start clears
	/// it, so it acts only once.
	/// </summary>
	public static bool backFromGame =false;
	string currentScreen = "Main";
	/// <summary>
	/// Static, so it keeps its value across scene loads in one run: only the first Start of a run
	/// resets "FeedbackCount" to 0.
	/// </summary>
	static bool canShowFeedback;
	public GameObject SoundObj;
	/// <summary>
	/// Gate for BackBtnPressed; each transition clears it and only EnableBack sets it again.
	/// </summary>
	private bool canPressBack;
	void Start ()
	{
		Time.timeScale = 1;
		// Sets the chosen level back to 1 each time the menu loads; LevelSelected overwrites it.
		PlayerPrefs.SetInt("LevelSelected" , 1);

		AlternateAdCall.CallInterstitialAd ("MainMenu");
        // Polls Chartboost every 0.5 s, starting after 0.1 s, until callChartAds finds a cached
        // interstitial and cancels itself.
        InvokeRepeating("callChartAds", 0.1f, 0.5f); 

	
		// Sized for the eight level buttons that CheckUnlockedLevels fills; it must exist before
		// that runs.
		LevelButtons = new GameObject[8];
		Time.timeScale = 1;

		// Writes the value back with default 1, so later reads that give no default, and would
		// return 0 for a missing key, see sound as on from the first run.
		PlayerPrefs.SetInt("Sound" , PlayerPrefs.GetInt("Sound",1));
		btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();

		if(PlayerPrefs.GetInt("Sound",1)==1){}
	   
		SelteMex.MelrovikAds.logScreen ("Main Menu");
		
		if(GameObject.Find("BGsound"))
		{
			GameObject.Find("BGsound").transform.position = GameObject.Find("Main Camera").transform.position;
			
		}
		
		if(PlayerPrefs.GetInt("Sound") ==1)
		{
			
			if(GameObject.Find("BGsound"))
			{
					
				// If the music is not playing, it starts only when music is also on. If it is
				// already playing, its volume fades from 0.2 to 1 over 1.5 s through a temporary
				// TweenVolume, which RemoveTweenVol destroys after 1 s.
				if(! GameObject.Find("BGsound").GetComponent<AudioSource>().isPlaying)
				{
					if(PlayerPrefs.GetInt("Music",1) == 1)
						GameObject.Find("BGsound").GetComponent<AudioSource>().Play();
				}else
				{
					GameObject.Find("BGsound").AddComponent<TweenVolume>();
					GameObject.Find("BGsound").GetComponent<TweenVolume>().from = 0.2f;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().to = 1;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().duration = 1.5f;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().PlayForward();
					
					StartCoroutine("RemoveTweenVol");
				}
				
				SoundBtn.GetComponent<RawImage>().texture = SoundText[1];
			}
			
		}else
		{
			SoundBtn.GetComponent<RawImage>().texture = SoundText[0];
			if(GameObject.Find("BGsound"))
			{
				GameObject.Find("BGsound").GetComponent<AudioSource>().Stop();
			}
		}
		
	
		// Worked through: the first menu load of a run resets the count to 0 and raises it to 1,
		// so no popup. The next load that is not a return from a game makes it 2 and shows the
		// popup, hiding every main button until RateBtnPressed or NotNowPressed.
		if( ! canShowFeedback)
		{
			canShowFeedback = true;
			PlayerPrefs.SetInt ("FeedbackCount", 0);
			
		}
		
		if(!backFromGame)
		{
			PlayerPrefs.SetInt ("FeedbackCount", PlayerPrefs.GetInt("FeedbackCount", 0) + 1);
			
			if(PlayerPrefs.GetInt ("FeedbackCount", 0) >= 2)
			{
				feedbackPopup.GetComponent<TweenScale>().PlayForward();
				feedbackShow = true;
				
				
				foreach(GameObject g in buttons)
				{
					g.SetActive(false);
				}
				
				
			}
			
		}
		
		canPressBack = false;
		
		// Jumps straight to the mode screen: the intro tweens are disabled instead of reversed,
		// and EnableModes slides the mode buttons in after 1 s.
		if (backFromGame) {
			
		backFromGame = false;
			currentScreen = "Modes";
			logo.GetComponent<TweenPosition>().enabled = false;
			logo.GetComponent<TweenRotation>().enabled = false;
			buttons[0].GetComponent<TweenPosition>().enabled = false;
			buttons[1].GetComponent<TweenPosition>().enabled = false;
			buttons[2].GetComponent<TweenPosition>().enabled = false;
			buttons[2].GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
			buttons[4].GetComponent<TweenPosition>().PlayForward ();
			StartCoroutine("EnableModes", "mode");
		}else {
			if (LoadingTimer.iterator != 0) {
				SoundObj.SetActive (true);
			}
		}
	}
	
	/// <summary>
	/// Each call either shows a cached interstitial and stops the repeat, or asks for one to be
	/// cached before the next 0.5 s tick.
	/// </summary>
	void callChartAds()
	{ print ("called");
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			CancelInvoke ("callChartAds");
		} else {
			Chartboost.cacheInterstitial (CBLocation.Default);
				
		}
	}
	
	/// <summary>
	/// Added to tween onFinished lists; lets the back button work again once a screen transition
	/// has finished.
	/// </summary>
	void EnableBack()
	{
		canPressBack = true;
	}
	/// <summary>
	/// Blinks Indicators every 0.5 s by starting a fresh copy of itself after each toggle, so it
	/// runs until its coroutines are stopped or the object is disabled.
	/// </summary>
	IEnumerator ToggleIndicators()
	{
		yield return new WaitForSeconds (0.5f);
		Indicators.SetActive (!Indicators.activeSelf);
		StartCoroutine("ToggleIndicators");
	}
	
	/// <summary>
	/// Removes the TweenVolume that Start added, one second after the fade began; BGsound must
	/// still exist then.
	/// </summary>
	IEnumerator RemoveTweenVol()
	{
		
		yield return new WaitForSeconds(1);
				Destroy(GameObject.Find("BGsound").GetComponent<TweenVolume>());
	}
	
	
	
	
	
	/// <summary>
	/// Leaves the main screen: reverses the logo and the first three buttons, slides buttons[4] in,
	/// and opens the mode screen after the 1 s wait in EnableModes.
	/// </summary>
	public void PlayBtnPressed ()
	{
		canPressBack = false;
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		if(GameObject.Find("BGsound"))
		{
			// Unparenting BGsound means it no longer follows its former parent or gets destroyed
			// with it.
			GameObject.Find("BGsound").transform.parent = null;
		}
			logo.GetComponent<TweenPosition>().PlayReverse();
			logo.GetComponent<TweenRotation>().PlayReverse();
		
		
		
		currentScreen = "Modes";
		buttons[0].GetComponent<TweenPosition>().PlayReverse ();
		buttons[1].GetComponent<TweenPosition>().PlayReverse ();
		buttons[2].GetComponent<TweenPosition>().PlayReverse ();
		
		buttons[2].GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
		
		
		buttons[4].GetComponent<TweenPosition>().PlayForward ();
		StartCoroutine("EnableModes", "mode");
		
	}
	
	

	
	
	/// <summary>
	/// Waits 1 s, so the panel slides in only after the outgoing tweens have had that long. "mode"
	/// slides in every child of modeSelection. "level" slides in the level panel and refreshes its
	/// locks for the current difficulty. Any other value only clears canPressBack.
	/// </summary>
	IEnumerator EnableModes(string param)
	{
		canPressBack = false;
		yield return new WaitForSeconds (1);
		
		if(param == "mode")
      	{
			foreach(Transform t in modeSelection.transform)
		      {
			     			 t.GetComponent<TweenPosition>().PlayForward();
			t.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
		      }
      	}
		if(param == "level")
      	{
			LevelSelection.GetComponent<TweenPosition>().PlayForward();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
			// The prefs key is the difficulty's enum name, for example "Easy", so each difficulty
			// keeps its own unlock count.
			CheckUnlockedLevels (GeneratePrisoners.currentGameLevel.ToString ());
			
      	}
	}
	
	
	public void RateBtnPressed ()
	{
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		
		// Closes the popup first if it is open, then opens the store page either way.
		if(feedbackShow)
		{
			feedbackShow = false;
			feedbackPopup.GetComponent<TweenScale>().PlayReverse();
			foreach(GameObject g in buttons)
			{
				g.SetActive(true);
			}
		}
		
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame");
	}
	
	public void NotNowPressed()
	{
		feedbackShow = false;
		feedbackPopup.GetComponent<TweenScale>().PlayReverse();
		foreach(GameObject g in buttons)
		{
			g.SetActive(true);
		}
		
		// Declining resets the counter, so the popup comes back only after two more fresh menu
		// entries.
		PlayerPrefs.SetInt ("FeedbackCount", 0);
	}
	
	public void MoreGameBtnPressed ()
	{
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	
	/// <summary>
	/// The tap plays before the toggle, so it is heard when sound is turned off but not when it is
	/// turned on. Off hides the icon by clearing its texture and setting alpha to 0.
	/// </summary>
	public void SoundBtnPressed()
	{
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		if( PlayerPrefs.GetInt("Sound",1) == 1 )
		{
			PlayerPrefs.SetInt("Sound",0);
			SoundBtn.GetComponent<RawImage>().texture =null;
			SoundBtn.GetComponent<RawImage>().color = new Color(1,1,1,0);
		}else
		{
			PlayerPrefs.SetInt("Sound",1);
			SoundBtn.GetComponent<RawImage>().texture = SoundText[1];
			SoundBtn.GetComponent<RawImage>().color = new Color(1,1,1,1);
		}
	}
	
	
	
	public void settingsBtnPressed()
	{
				// An x scale below 1 counts as closed, so a tap during the opening tween opens it
				// again instead of closing it.
				if(settingsPopup.transform.localScale.x < 1f)
		{
			logo.SetActive(false);
			
			settingsPopup.GetComponent<TweenScale>().PlayForward();
		}
		else
		{
			settingsPopup.GetComponent<TweenScale>().PlayReverse();
			logo.SetActive(true);
		}
          
		
	}
	
	/// <summary>
	/// Changes only the "Music" pref and the BGsound source; the "Sound" pref, which gates the tap
	/// sound, is separate.
	/// </summary>
	public void MusicBtnPressed()
	{
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		if( PlayerPrefs.GetInt("Music",1) == 1 )
		{
			
			PlayerPrefs.SetInt("Music",0);
			MusicBtn.GetComponent<RawImage>().texture =null;
			
			MusicBtn.GetComponent<RawImage>().color = new Color(1,1,1,0);
			
			if(GameObject.Find("BGsound"))
			{
				
					GameObject.Find("BGsound").GetComponent<AudioSource>().Stop();
				
			}
			
		}else
		{  
			PlayerPrefs.SetInt("Music",1);
			
			MusicBtn.GetComponent<RawImage>().texture = SoundText[1];
			
			MusicBtn.GetComponent<RawImage>().color = new Color(1,1,1,1);
			
			if(GameObject.Find("BGsound"))
			{
				
					GameObject.Find("BGsound").GetComponent<AudioSource>().Play();
				
			}
		}
	}
	
	
	/// <summary>
	/// sender.name picks the difficulty, and an unknown name leaves
	/// GeneratePrisoners.currentGameLevel unchanged. The mode buttons slide out and, after 1 s, the
	/// level panel slides in.
	/// </summary>
	public void ModeSelect (GameObject sender)
	{
		canPressBack = false;
		
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		
		currentScreen = "Levelselect";
		print (sender.name);
		switch (sender.name) {
			
		case "easy":
			GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Easy;
			break;
		case "medium": 
			GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Medium;
			break;
		case "hard":
			GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Hard;
			break;
			
		
		default:
			break;
		}
		foreach(Transform t in modeSelection.transform)
    		{
		     			 t.GetComponent<TweenPosition>().PlayReverse();
			t.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
    		}
		StartCoroutine("EnableModes", "level");
		
		AlternateAdCall.CallInterstitialAd ("LevelSelection");
	}
	
	/// <summary>
	/// sender is the level number; it overwrites the default 1 that Start wrote.
	/// </summary>
	public void LevelSelected (int sender)
	{
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		SelteMex.MelrovikAds.destroyBanners ();
		CrosspromoImage.SetActive (false);
		buttons [4].GetComponent<TweenPosition> ().PlayReverse ();
		PlayerPrefs.SetInt("LevelSelected" , sender);
		EnablePlayer();
	}
	
	/// <summary>
	/// RemoveTween runs when the level panel finishes sliding out, and it starts MovePlayer.
	/// </summary>
	void EnablePlayer()
	{
		LevelSelection.GetComponent<TweenPosition>().PlayReverse();
		LevelSelection.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "RemoveTween"));
		
	}
	
	public void RemoveTween()
	{
		print ("inside");
		StartCoroutine(MovePlayer());
	}
	
	
	/// <summary>
	/// Each zero-length wait still suspends the coroutine. So the camera zoom, enabling
	/// NavAgentMove on player and Prisoner, and the scene load happen over later frames, not all at
	/// once.
	/// </summary>
	IEnumerator MovePlayer()
	{
		Camera.main.GetComponent<TweenFOV>().PlayForward ();
		yield return new WaitForSeconds(0f);
		player.GetComponent<NavAgentMove>().enabled = true;
		Prisoner.GetComponent<Animator>().SetBool("Yelling",false);
		Prisoner.GetComponent<NavAgentMove>().enabled = true;
		yield return new WaitForSeconds(0f);
		ChangeLevel();
		
	}



	
	
	void ChangeLevel ()
	{
		Loading.SetActive(true);
		Application.LoadLevel("Level1");
	}

	void callAds()
	{
		AlternateAdCall.CallInterstitialAd ("MainMenu");
	}
	
	/// <summary>
	/// Returns at once while a transition is still running. From "Modes" it goes back to the main
	/// screen, and from "Levelselect" it returns to the mode buttons. From "Main" only the
	/// interstitial call at the end runs.
	/// </summary>
	public void BackBtnPressed(GameObject backBtn) {
		
		
		if(!canPressBack ) {
			return;
		}
		
		if( PlayerPrefs.GetInt("Sound") == 1 )
		{
			btnTap.Play();
		}
		
		// Cleared again so repeated taps are ignored until one of the added EnableBack callbacks
		// fires.
		canPressBack = false;
		
		if(currentScreen == "Modes") {
			
			currentScreen = "Main";
			logo.GetComponent<TweenPosition>().PlayForward();
			logo.GetComponent<TweenRotation>().PlayForward();
			foreach(Transform t in modeSelection.transform)
    		{
		     			 t.GetComponent<TweenPosition>().PlayReverse();
			t.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
    		}
			
			buttons[0].GetComponent<TweenPosition>().PlayForward();
			buttons[1].GetComponent<TweenPosition>().PlayForward();
			buttons[2].GetComponent<TweenPosition>().PlayForward();
			
			buttons[2].GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
			
			
			backBtn.GetComponent<TweenPosition>().PlayReverse();
		}else if(currentScreen == "Levelselect") {
			SelteMex.MelrovikAds.destroyBanners ();
			currentScreen = "Modes";
			LevelSelection.GetComponent<TweenPosition>().PlayReverse();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
			foreach(Transform t in modeSelection.transform)
    		{
		     			 t.GetComponent<TweenPosition>().PlayForward();
			t.GetComponent<TweenPosition>().onFinished.Add (new EventDelegate(this, "EnableBack"));
    		}
		} 
		
		AlternateAdCall.CallInterstitialAd ("MainMenu");
	}
	
	// Level selcection
	GameObject [] LevelButtons;
	int UnlockedLevel;
	public GameObject LevelBtnParent;
	
	/// <summary>
	/// Param is the prefs key for the highest unlocked level, default 1. Button i is enabled when
	/// i+1 ≤ UnlockedLevel: with 3 unlocked, buttons 0–2 work and buttons 3–7 are locked with their
	/// "unlock" child shown. LevelBtnParent needs at least eight children, each with a Button and
	/// an "unlock" child.
	/// </summary>
	void CheckUnlockedLevels(string Param)
	{
		
		UnlockedLevel = PlayerPrefs.GetInt(Param,1);
		for(int i=0; i<8; i++)
		{
			LevelButtons[i] = LevelBtnParent.transform.GetChild(i).gameObject;
			if(i+1 <= UnlockedLevel)
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
				LevelBtnParent.transform.GetChild(i).transform.FindChild("unlock").gameObject.SetActive(false);
			}else
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = false;
				LevelBtnParent.transform.GetChild(i).transform.FindChild("unlock").gameObject.SetActive(true);
			}
		}
	}
	static Dictionary <string,int> jl;
}
