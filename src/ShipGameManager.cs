/*
 * Shows the gameplay UI once the start button is pressed.
 */
using UnityEngine;

public class ShipGameManager : MonoBehaviour {

	public GameObject GameplayUI;

	public void StartBtnPressed () {
		GameplayUI.SetActive (true);
	}
}
