/*
 * Checks the milk round on levels 2 to 4 and the ship on level 6. Each test opens a scene by
 * number and drives it with Host.Stay for stays in triggers, Host.Contact for collisions or
 * SendMessage for animation events. It then reads back UI values, component flags and the success
 * panel's position. Tank reads the tanker's fill from the TankFill image as a fraction.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Milk round, scenes 2-4, and the ship, scene 6.
public class MilkShipTests : Game
{
	static float Tank () { return Find ("TankFill").GetComponent<Image> ().fillAmount; }

	[Fact]
	public void VehicleAtTheShopFillsItWithBottles () {
		Open (2);
		Slider slider = Find ("FillSlider").GetComponent<Slider> ();
		Host.Stay ("MilkShop", "Vehicle", 1);
		// The first short stay is checked loosely, near one bottle, and the longer stay exactly.
		Assert.InRange (slider.value, 0.9f, 1.1f);
		Host.Stay ("MilkShop", "Vehicle", 3);
		Assert.Equal (3, slider.value);
		Assert.Equal ("3", Find ("MilkBottleNum").GetComponent<Text> ().text);
		// Once stocked, the shop hides its renderer.
		Assert.False (Find ("MilkShop").GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void PlayerAtTheShopEmptiesTheTankerAtOnceOrInSteps () {
		Open (2);
		// On level 2 one long stay drains the tanker fully, and the success panel moves to the
		// origin.
		Host.Stay ("MilkShop", "Player", 11);
		Assert.Equal (0, Tank ());
		Assert.Equal (Vector3.zero, Position ("LevelSuccessPanel"));

		// Level 3 drains in steps. The shop's collider turns off after a partial drain and returns
		// once a house has refilled the tank to 1.
		Open (3);
		Host.Stay ("MilkShop", "Player", 6);
		Assert.Equal (0.7f, Tank ());
		Assert.False (Find ("MilkShop").GetComponent<Collider> ().enabled);
		Wait (3);
		Host.Stay ("House1", "Player", 11);
		Assert.Equal (1, Tank ());
		Assert.True (Find ("House1").GetComponent<ParticleEmitter> ().enabled);
		Assert.True (Find ("MilkShop").GetComponent<Collider> ().enabled);
		Host.Stay ("MilkShop", "Player", 0.1f);
		Assert.InRange (Tank (), 0.68f, 0.7f);
		Host.Stay ("MilkShop", "Player", 5);
		Assert.Equal (0.3f, Tank ());
		// The panel sits at -20 on y rather than at the origin.
		Assert.Equal (new Vector3 (0, -20, 0), Position ("LevelSuccessPanel"));
	}

	[Fact]
	public void VehicleAtEachHouseDeliversABottleAndTheLastCompletes () {
		Open (4);
		// A house visited before the shop keeps its renderer on.
		Host.Stay ("House1", "Vehicle", 4);
		Assert.True (Find ("House1").GetComponent<Renderer> ().enabled);
		Host.Stay ("MilkShop", "Vehicle", 4);
		// House i raises the count to i/3 and leaves 3-i bottles, so House2 gives 2/3 and 1.
		for (int i = 1; i <= 3; i++) {
			Host.Stay ("House" + i, "Vehicle", 4);
			Assert.Equal (i + "/3", Find ("DropPoints_Num").GetComponent<Text> ().text);
			Assert.Equal ((3 - i).ToString (), Find ("MilkBottleNum").GetComponent<Text> ().text);
		}
		Wait (1);
		Assert.Equal (Vector3.zero, Position ("LevelSuccessPanel"));
	}

	[Fact]
	public void PassengerGetsInTheCarOnLevels2And3AndLeavesOn4 () {
		Open (3);
		Animator man = Find ("Man").GetComponent<Animator> ();
		Assert.Equal (1, man.GetFloat ("Speed"));
		Assert.Equal (RigidbodyConstraints.FreezeRotation, Find ("Man").GetComponent<Rigidbody> ().constraints);
		// The same contact makes the man enter car2 on level 3 but removes him on level 4.
		Host.Contact (Find ("Man"), Find ("Player"), "OnCollisionEnter");
		Assert.Equal (0, man.GetFloat ("Speed"));
		Assert.True (man.GetBool ("EnterCar"));
		Assert.True (Find ("car2").GetComponent<Animator> ().enabled);

		Open (4);
		Host.Contact (Find ("Man"), Find ("Player"), "OnCollisionEnter");
		Assert.Null (Find ("Man"));
		Assert.False (Find ("car2").GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void IntroCameraEventStartsPlay () {
		Open (2);
		Assert.Null (Find ("GameplayUI"));
		// The play UI appears only after the intro camera reports its animation done.
		Find ("AnimationCam").SendMessage ("OnAnimationComplete");
		Assert.NotNull (Find ("GameplayUI"));
	}

	[Fact]
	public void CraneCameraEventStartsTheShipLevelAndGoes () {
		Open (6);
		// The crane camera's event brings up the play UI and removes the camera itself.
		Find ("CraneCam").SendMessage ("OnCraneCamAnimComplete");
		Assert.NotNull (Find ("GameplayUI"));
		Assert.Null (Find ("CraneCam"));
	}
}
