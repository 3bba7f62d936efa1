/*
 * Ends a level by hiding the gameplay UI and playing the success or fail panel forward;
 * HomeBtnPressed restores normal time, sets MainMenu.backFromGame and loads scene 0.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public GameObject weaponBtn, shieldBtn, hint, RadarCam;
	public GameObject GameplayUI;
	public GameObject LevelSuccessPanel;
	public GameObject LevelFailPanel;

	public void ShowLevelSuccess () {
		GameplayUI.SetActive (false);
		LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void ShowLevelFail () {
		GameplayUI.SetActive (false);
		LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void HomeBtnPressed () {
		Time.timeScale = 1;
		MainMenu.backFromGame = true;
		Application.LoadLevel (0);
	}
}
