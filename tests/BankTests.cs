/*
 * Drives the bank scene by sending messages to its GameManager and checking what shows after
 * simulated time. The cash places light one after another, each between 1.9 and 2.1 seconds after
 * the previous one is reported done, and the third done brings the drive place. Reaching the drive
 * place ends in the success panel and a video ad. The panel buttons set the time scale, move
 * panels and load scenes, and the doors open about 1.5 seconds after being asked.
 */
using UnityEngine;
using Xunit;

// Bank, scene 5.
public class BankTests : Game
{
	static GameObject Bank () { return Find ("GameManager"); }
	/// <summary>
	/// Goes through the parent with FindChild because GameObject.Find skips inactive objects, and
	/// the cash places still to come are inactive.
	/// </summary>
	static bool CashPlace (int i) { return Find ("CashPlacesParent").transform.FindChild ("CashPlace" + i).gameObject.activeSelf; }

	[Fact]
	public void CashPlacesFollowEachOtherThenTheDrivePlaceWins () {
		Open (5);
		Assert.True (CashPlace (1));
		Assert.False (CashPlace (2));
		Bank ().SendMessage ("CashPlaceDone");
		Wait (1.9f);
		Assert.False (CashPlace (2));
		Wait (0.2f);
		Assert.True (CashPlace (2));
		Assert.False (CashPlace (3));
		Bank ().SendMessage ("CashPlaceDone");
		Wait (2.1f);
		Assert.True (CashPlace (3));
		Assert.Null (Find ("DriveCarPlace"));
		Bank ().SendMessage ("CashPlaceDone");
		Wait (2.1f);
		Assert.NotNull (Find ("DriveCarPlace"));
		Bank ().SendMessage ("DrivePlaceReached");
		Wait (1);
		// A shown panel sits at the origin and a hidden one at (0, -20, 0), and GameplayUI is
		// inactive while a panel is up.
		Assert.Equal (Vector3.zero, Position ("LevelSuccessPanel"));
		Assert.Null (Find ("GameplayUI"));
		Assert.Contains ("Ads: video shown", Printed);
	}

	[Fact]
	public void PanelButtonsPauseResumeRestartGoOnAndGoHome () {
		PlayerPrefs.SetInt ("Sound", 1);
		Open (5);
		Bank ().SendMessage ("PauseBtnPressed");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("BtnTap").GetComponent<AudioSource> ().isPlaying);
		// Time is frozen at timeScale 0, yet Wait still runs frames, and the pause panel must
		// reach the origin within them.
		Wait (1);
		Assert.Equal (Vector3.zero, Position ("PausePanel"));
		Assert.Null (Find ("GameplayUI"));
		Bank ().SendMessage ("ResumeBtnPressed");
		Assert.Equal (1, Time.timeScale);
		Wait (1);
		Assert.Equal (new Vector3 (0, -20, 0), Position ("PausePanel"));
		Assert.NotNull (Find ("GameplayUI"));

		Bank ().SendMessage ("ShowLevelFail");
		Wait (1);
		Assert.Equal (Vector3.zero, Position ("LevelFailPanel"));
		Bank ().SendMessage ("RestartBtnPressed");
		// Restart reloads scene 5 itself, so the fail panel is back in its hidden spot.
		Assert.Equal (5, Application.loadedLevel);
		Assert.Equal (new Vector3 (0, -20, 0), Position ("LevelFailPanel"));
		// Next goes to the fight scene, 1, and saves CurrentLevel as 1.
		Bank ().SendMessage ("NextBtnPressed");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Open (5);
		Bank ().SendMessage ("HomeBtnPressed");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void DoorsOpenOneAndAHalfSecondsAfterTheAsk () {
		Open (5);
		Bank ().SendMessage ("OpenFirstDoor");
		Bank ().SendMessage ("OpenSecondDoor");
		// Still shut at 1.4 seconds. By 2.6 seconds the first door has slid 3 units along x, and
		// the second door and its frame have turned opposite ways about y.
		Wait (1.4f);
		Assert.Equal (Vector3.zero, Position ("FirstDoor"));
		Wait (1.2f);
		Assert.Equal (new Vector3 (3, 0, 0), Position ("FirstDoor"));
		Assert.Equal (new Vector3 (0, -90, 0), Find ("SecondDoor").transform.rotation.eulerAngles);
		Assert.Equal (new Vector3 (0, 90, 0), Find ("SecondDoorFrame").transform.rotation.eulerAngles);
	}
}
