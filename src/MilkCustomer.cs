/*
 * Acts as one delivery point with two trigger uses that share the rate timer. While "Player" stays
 * inside, MilkTank_Fill fills TankFill_Slider, then hands over to the shop by disabling this
 * collider and enabling MilkShop's. While a "Vehicle" stays inside below speed 2, MilkReceived
 * moves one bottle from the shop's MilkManager into a delivery and may finish the level.
 */
using UnityEngine;

public class MilkCustomer : MonoBehaviour
{
	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;
	public float rate;
	
// Use this for initialization
	void Start ()
	{
		MilkShop = GameObject.Find ("MilkShop");

	}

	void OnTriggerStay (Collider collide)

	{
		if(collide.gameObject.tag == "Vehicle")
		{
			Debug.Log(collide.gameObject.rigidbody.velocity.magnitude);
			if( collide.gameObject.rigidbody.velocity.magnitude < 2)
			{
				MilkReceived ();
			}

		}
		if(collide.gameObject.tag == "Player")
		{
			MilkTank_Fill ();
		}
	}

	public void MilkTank_Fill()
	{
		TankFill_Slider.SetActive (true);
		gameObject.GetComponent<ParticleEmitter>().enabled = true;
		rate += Time.deltaTime;
		// Lerp clamps its t, so the fill reaches exactly 1 once rate hits 10 s; at rate 5 it is
		// 0.5.
		TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (0, 1, rate/10f);
		if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 1 && gameObject.collider.enabled)
		{
			gameObject.GetComponent<ParticleEmitter>().emit = false;
			gameObject.collider.enabled = false;
			MilkShop.collider.enabled = true;
		
		}
	}

	public void MilkReceived()
	{
		// Nothing progresses while the shop holds no bottles.
		if(MilkShop.GetComponent<MilkManager>().MilkBottles_Current > 0) {
			MilkDrop_Slider.SetActive(true);
			rate += Time.deltaTime;
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().maxValue = 4;
			// The slider runs from 0 to 4 over 3 s of stay time; at rate 1.5 it reads 2.
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value = Mathf.Lerp (0, 4, rate / 3.0f);
		
			// Hiding the renderer marks this point as delivered, so the bottle is counted only
			// once.
			if(MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value == 4 && gameObject.renderer.enabled)
			{
				MilkShop.GetComponent<MilkManager>().DropPointsLeft++;
				MilkShop.GetComponent<MilkManager>().MilkBottles_Current--;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				MilkDrop_Slider.SetActive(false);
			
				// DropPointsLeft counts deliveries; the level completes when it equals the shop's
				// required bottle count.
				if(MilkShop.GetComponent<MilkManager>().DropPointsLeft == MilkShop.GetComponent<MilkManager>().MilkBottles_Required) { 
				
					GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
				}
			}
		}
	}
	
// Update is called once per frame
	void Update ()
	{
	}
}
