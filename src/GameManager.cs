/*
 * Awake records the loaded scene index as CurrentLevelNum; StartAnimationDone shows the gameplay
 * UI, and LevelComplete hides it and plays the success panel in.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public int CurrentLevelNum;
	public GameObject GameplayUI;
	public GameObject LevelSuccessPanel;

	void Awake () {
		CurrentLevelNum = Application.loadedLevel;
	}

	public void StartAnimationDone () {
		GameplayUI.SetActive (true);
	}

	IEnumerator LevelComplete () {
		GameplayUI.SetActive (false);
		LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
		yield return null;
	}
}
