/*
 * Exercises the main menu scene through messages to MainMenu. Opening plays the music, sets sound
 * on, reports the screen and a default interstitial, and the second open shows the feedback popup
 * instead of the main buttons. Play, mode choice and Back slide groups of buttons between
 * on-screen and off-screen spots, and each mode unlocks levels up to the count saved for it. The
 * sound, music, settings, rate, not-now and more-games buttons change prefs, images and popups or
 * print store links.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Main menu, scene 0.
public class MenuTests : Game
{
	[Fact]
	public void OpeningPlaysMusicShowsAnAdAndAsksForFeedbackOnTheSecondOpen () {
		Wait (1);
		Assert.True (Find ("BGsound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Contains ("Ads: screen Main Menu", Printed);
		Assert.Contains ("Chartboost interstitial shown: Default", Printed);
		Assert.Equal (Vector3.zero, Find ("feedbackPopup").transform.localScale);

		// A reload counts as the second open, and BGsound must not be duplicated by it.
		Host.Load (0);
		Wait (1);
		Assert.Equal (Vector3.one, Find ("feedbackPopup").transform.localScale);
		Assert.Null (Find ("PlayBtn"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("Untagged"), g => g.name == "BGsound");

		// With backFromGame set, the menu opens straight on the modes, with PlayBtn parked off to
		// the left.
		MainMenu.backFromGame = true;
		Host.Load (0);
		Wait (2);
		Assert.Equal (Vector3.zero, Find ("easy").transform.position);
		Assert.Equal (new Vector3 (-20, 0, 0), Position ("PlayBtn"));
	}

	[Fact]
	public void PlaySlidesTheModesInAndBackWaitsForTheTweens () {
		Wait (1);
		Call ("MainMenu", "PlayBtnPressed");
		// Back arrives while the Play tweens still run and is not acted on: the modes end on
		// screen and PlayBtn stays off to the left.
		Call ("MainMenu", "BackBtnPressed", Find ("Back"));
		Wait (2);
		Assert.Equal (new Vector3 (0, -2, 0), Position ("hard"));
		Assert.Equal (new Vector3 (-8, -4, 0), Position ("Back"));
		Assert.Equal (new Vector3 (-20, 0, 0), Position ("PlayBtn"));
		Assert.True (Find ("BtnTap").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void ChoosingAModeOpensItsLevelsUnlockedFromPrefs () {
		// A saved Hard count of 3 makes levels 1 to 3 playable, and level 4 stays locked with its
		// unlock overlay shown.
		PlayerPrefs.SetInt ("Hard", 3);
		Call ("MainMenu", "PlayBtnPressed");
		Wait (2);
		Call ("MainMenu", "ModeSelect", Find ("hard"));
		Wait (2);
		Assert.Equal (Vector3.zero, Position ("LevelSelection"));
		Assert.Equal (new Vector3 (20, 0, 0), Position ("easy"));
		Assert.True (Find ("3").GetComponent<Button> ().interactable);
		Assert.False (Find ("3").transform.FindChild ("unlock").gameObject.activeSelf);
		Assert.False (Find ("4").GetComponent<Button> ().interactable);
		Assert.True (Find ("4").transform.FindChild ("unlock").gameObject.activeSelf);
	}

	[Fact]
	public void ChoosingALevelSavesItAndLoadsTheFight () {
		Play ("easy", 4);
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Equal (1, LoadingTimer.iterator);
		// The level saved under LevelSelected is the one the fight scene's generator holds.
		Assert.Equal (4, Find ("generatePrisons").GetComponent<GeneratePrisoners> ().levelNumber);
	}

	[Fact]
	public void BackGoesFromLevelsToModesToTheMainScreen () {
		Call ("MainMenu", "PlayBtnPressed");
		Wait (2);
		Call ("MainMenu", "ModeSelect", Find ("medium"));
		Wait (2);
		Call ("MainMenu", "BackBtnPressed", Find ("Back"));
		Wait (1);
		// The first Back hides the levels and returns the modes. The second sends the modes off to
		// the right and brings PlayBtn and the logo back, with Back moved off to the left.
		Assert.Equal (new Vector3 (0, -20, 0), Position ("LevelSelection"));
		Assert.Equal (new Vector3 (0, -1, 0), Position ("medium"));
		Call ("MainMenu", "BackBtnPressed", Find ("Back"));
		Wait (1);
		Assert.Equal (new Vector3 (20, -1, 0), Position ("medium"));
		Assert.Equal (new Vector3 (0, 0, 0), Position ("PlayBtn"));
		Assert.Equal (new Vector3 (0, 5, 0), Position ("logo"));
		Assert.Equal (new Vector3 (-20, -4, 0), Position ("Back"));
	}

	[Fact]
	public void SoundToggleSwitchesTheSetting () {
		Wait (1);
		Call ("MainMenu", "SoundBtnPressed");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		// Sound off makes the button fully transparent, and the setting survives a reload because
		// prefs are not reset by Host.Load.
		Assert.Equal (0, Find ("SoundBtn").GetComponent<RawImage> ().color.a);
		Host.Load (0);
		Wait (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Call ("MainMenu", "SoundBtnPressed");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal ("SoundOn", Find ("SoundBtn").GetComponent<RawImage> ().texture.name);
	}

	[Fact]
	public void MusicToggleStopsAndPlaysTheMusic () {
		Wait (1);
		AudioSource music = Find ("BGsound").GetComponent<AudioSource> ();
		Call ("MainMenu", "MusicBtnPressed");
		Assert.False (music.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Host.Load (0);
		Wait (1);
		// The AudioSource taken before the reload is the one checked after it, since BGsound stays
		// across the load, and with Music at 0 it stays silent.
		Assert.False (music.isPlaying);
		Call ("MainMenu", "MusicBtnPressed");
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void SettingsPopupOpensAndCloses () {
		Wait (1);
		Call ("MainMenu", "settingsBtnPressed");
		Wait (1);
		Assert.Equal (Vector3.one, Find ("settingsPopup").transform.localScale);
		// The logo is hidden while the settings popup is open.
		Assert.Null (Find ("logo"));
		Call ("MainMenu", "settingsBtnPressed");
		Wait (1);
		Assert.Equal (Vector3.zero, Find ("settingsPopup").transform.localScale);
		Assert.NotNull (Find ("logo"));
	}

	[Fact]
	public void FeedbackRateOpensTheStoreAndNotNowResetsTheCount () {
		// A first open followed by a reload makes the feedback popup appear for rating.
		Wait (0.1f);
		Host.Load (0);
		Wait (1);
		Call ("MainMenu", "RateBtnPressed");
		Wait (1);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=", Printed);
		Assert.Equal (Vector3.zero, Find ("feedbackPopup").transform.localScale);
		Assert.NotNull (Find ("PlayBtn"));

		Host.Load (0);
		Wait (1);
		Assert.Equal (Vector3.one, Find ("feedbackPopup").transform.localScale);
		Call ("MainMenu", "NotNowPressed");
		Wait (1);
		Assert.Equal (Vector3.zero, Find ("feedbackPopup").transform.localScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("FeedbackCount"));
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage () {
		Call ("MainMenu", "MoreGameBtnPressed");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", Printed);
	}
}
