/*
 * Flashes police lights in a repeating one-second cycle. After 0.5 s the first two lights each
 * blink, after another 0.5 s every remaining light blinks, then ONOFF starts a new copy of itself.
 * lights needs at least two entries.
 */
using UnityEngine;
using System.Collections;

public class PoliceLiteScript : MonoBehaviour
{
	
	public GameObject[] lights;
	// Use this for initialization
	void Start () {
		StartCoroutine ("ONOFF");
	}
	
	IEnumerator ONOFF()
	{
		

		yield return new WaitForSeconds (0.5f);
		
		for ( int i = 0; i<2 ; i++)
		{
			StartCoroutine(RapidOnOff (lights[i]));
		}
		
	
		yield return new WaitForSeconds (0.5f);
		for ( int i = 2; i<lights.Length ; i++)
		{
			StartCoroutine(RapidOnOff (lights[i]));
		}
		
		StartCoroutine ("ONOFF");
	}
	
	/// <summary>
	/// Four toggles 0.05 s apart leave the light in the state it started in.
	/// </summary>
	IEnumerator RapidOnOff (GameObject gameOb)
	{
		yield return new WaitForSeconds (0.05f);
		
		gameOb.SetActive( ! gameOb.activeSelf);
		
		yield return new WaitForSeconds (0.05f);
		
		gameOb.SetActive( ! gameOb.activeSelf);
		
		yield return new WaitForSeconds (0.05f);
		
		gameOb.SetActive( ! gameOb.activeSelf);
		
		yield return new WaitForSeconds (0.05f);
		
		gameOb.SetActive( ! gameOb.activeSelf);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
