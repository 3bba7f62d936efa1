/*
 * Runs the shop side of the milk loop and the HUD counters. A "Vehicle" resting in the trigger
 * below speed 4 fills the shop through FillMilkShop until MilkBottles_Required is reached. The
 * "Player" inside drains the tank image through EmptyMilkTanker, which can start the
 * level-complete coroutine. Both share the rate timer, which only Start and Delay reset.
 * FixedUpdate writes the bottle count and the delivered/required ratio to text objects that Start
 * finds by name.
 */
using UnityEngine;
using System.Collections;

public class MilkManager : MonoBehaviour
{
	public bool isFilled;
	public bool isEmpty;
	public float MilkBottles_Required;
	public int MilkBottles_Current, DropPointsLeft;
	public GameObject HouseDropPoints,ShopDropPoints;
	/// <summary>
	/// Static stage index for the staged drain; Start resets it because statics keep their values
	/// across scene loads.
	/// </summary>
	public static int emptyCount = 0;
	GameObject MilkLeft_Text;
	public GameObject HousesLeft_Text,MilkFill_Slider,TankFill_Slider;
	public float rate,ttime;
// Use this for initialization
	void Start ()
	{
		emptyCount = 0;
		rate = 0;
		
		MilkLeft_Text = GameObject.Find ("MilkBottleNum");
		MilkFill_Slider = GameObject.Find ("FillSlider");
		
		
		HousesLeft_Text = GameObject.Find ("DropPoints_Num");
		
		
	
	}
	
	void OnTriggerStay (Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			
			if( collide.gameObject.rigidbody.velocity.magnitude < 4)
			{
				
				
				FillMilkShop ();
			}
		}
		if(collide.gameObject.tag == "Player")
		{
			
			
			EmptyMilkTanker ();
		}
	}
	void OnTriggerExit(Collider collide) {
		if(collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			MilkFill_Slider.SetActive(false);
		}
	}
	/// <summary>
	/// Moves the staged drain to its next stage 3 s after a stage ends.
	/// </summary>
	IEnumerator Delay() {
		yield return new WaitForSeconds(3);
		emptyCount ++;
		rate = 0; // the next stage empties from its start
		Debug.Log(emptyCount);
	}
	public void EmptyMilkTanker ()
	{
		rate += Time.deltaTime;
		// Scenes are told apart by build index: index 3 drains in three stages, and the others
		// drain in a straight line over 10 s.
		if(Application.loadedLevel != 3)
		{
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (1, 0, rate/10f);
		}
		
		if (Application.loadedLevel == 3)
	{	
		
		// Stages run 1→0.7, 0.7→0.3 and 0.3→0, each over 5 s of rate; for example, at rate 2.5 in
		// stage 0 the fill is 0.85. Reaching a stage's end disables this collider, which stops the
		// stay calls, and starts Delay.
		if(emptyCount == 0)
		{	
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(1,0.7f,rate/5f);
			if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.7f && gameObject.renderer.collider)
			{	
				gameObject.collider.enabled = false;
				StartCoroutine("Delay");
			}
			
		}
			if(emptyCount == 1)
		{	
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0.7f,0.3f,rate/5f);
			if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.3f && gameObject.renderer.collider)
			{	
				gameObject.collider.enabled = false;
				StartCoroutine("Delay");
				
			}
		}
			if(emptyCount == 2)
			{	
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0.3f,0,rate/5f);
				if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0 && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;
				}
			}
		}
			
	// A full drain completes the level only in scenes 2 and 4.
	if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0  && gameObject.renderer.collider)
		{
			gameObject.collider.enabled = false;
		if(Application.loadedLevel == 2  || Application.loadedLevel == 4)
		{
			
			GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
		}
		
		}
	}
	
	public void FillMilkShop()
	{
		MilkFill_Slider.SetActive(true);
		rate += Time.deltaTime;
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().maxValue = MilkBottles_Required;
		// t is rate/Required, so the value equals rate until it reaches Required: with Required 5,
		// rate 3.4 gives 3.4 and MilkBottles_Current 3.
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().value = Mathf.Lerp (0, MilkBottles_Required, rate / MilkBottles_Required);
		MilkBottles_Current = (int)MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().value;
	
		// Full once rate reaches Required; after that the renderer is hidden, and the isFilled
		// check in OnTriggerStay stops further filling.
		if(MilkBottles_Current == MilkBottles_Required)
		{
			isFilled = true;
			gameObject.renderer.enabled = false;
			MilkFill_Slider.SetActive(false);
		}
	}
	
	
	void FixedUpdate ()
	{

		MilkLeft_Text.GetComponent<UnityEngine.UI.Text>().text = MilkBottles_Current.ToString ();
		HousesLeft_Text.GetComponent<UnityEngine.UI.Text>().text = DropPointsLeft.ToString () + "/" + MilkBottles_Required.ToString ();
	
	}
}
