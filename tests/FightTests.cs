/*
 * Plays the prison fight scene, reached through the menu, and drives its input and contacts by
 * hand. Holding Fire1 while Host.Contact touches the target with the player's weapon stands for a
 * player hit. A prisoner's Hands touching a target during its swing stands for its attack. The
 * theory ties mode and level to the prisoner and police counts, buttons, weapons and hint, and the
 * facts cover health, the shield, winning, losing, police fights, clicks and going home.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Prison fight, scene 1, played from the menu.
public class FightTests : Game
{
	/// <summary>
	/// Only instantiated copies named prisoner(Clone) count, leaving out any other object tagged
	/// Prisoner.
	/// </summary>
	static GameObject[] Prisoners () { return GameObject.FindGameObjectsWithTag ("Prisoner").Where (g => g.name == "prisoner(Clone)").ToArray (); }
	static UIManager UI () { return Find ("UIManager").GetComponent<UIManager> (); }
	static HealthScript Health (GameObject g) { return g.GetComponent<HealthScript> (); }

	// The player's weapon touches the target while the attack button is held.
	static void Hit (GameObject target) {
		Host.held.Add ("Fire1");
		// 0.04 seconds is two frames of 0.02, so the scripts see Fire1 held before the contact
		// arrives.
		Wait (0.04f);
		// Find gives a real null for an absent weapon, so ?? falls through to the bat when the
		// fists are not there.
		Host.Contact (Find ("Fists") ?? Find ("Bat"), target, "OnTriggerEnter");
		Host.held.Remove ("Fire1");
	}

	// The prisoner's hands touch the target during its next swing.
	static void Swing (GameObject prisoner, GameObject target) {
		// Waiting first for the current swing to end makes the contact land on a fresh swing
		// rather than the tail of one already counted.
		Assert.True (WaitFor (() => !prisoner.GetComponent<IsHittingScript> ().isHitting, 1));
		Assert.True (WaitFor (() => prisoner.GetComponent<IsHittingScript> ().isHitting, 5));
		Host.Contact (prisoner.transform.FindChild ("Hands").gameObject, target, "OnTriggerEnter");
	}

	/// <summary>
	/// Columns: mode, level, prisoner count, police count, weapon button shown, shield button
	/// shown, player holds a bat, prisoners carry bats, hint shown; for example hard level 6 gives
	/// 8 prisoners and 8 police.
	/// </summary>
	[Theory]
	[InlineData ("easy", 1, 1, 0, false, false, false, false, false)]
	[InlineData ("medium", 2, 3, 0, true, false, true, false, true)]
	[InlineData ("hard", 6, 8, 8, true, true, true, true, false)]
	[InlineData ("easy", 5, 2, 1, false, false, false, false, false)]
	[InlineData ("medium", 8, 2, 0, true, false, true, false, false)]
	public void LevelSetUpFollowsModeAndLevel (string mode, int level, int count, int police, bool weaponBtn, bool shieldBtn, bool bat, bool prisonerBats, bool hint) {
		Play (mode, level);
		Assert.Equal ("0 / " + count, Find ("PrisonerCountText").GetComponent<Text> ().text);
		// Fifteen seconds is long enough for every prisoner of the level to have spawned before
		// they are counted.
		Wait (15);
		GameObject[] prisoners = Prisoners ();
		Assert.Equal (count, prisoners.Length);
		GameObject[] officers = GameObject.FindGameObjectsWithTag ("Police");
		Assert.Equal (police, officers.Length);
		// With police present, each prisoner follows one of the officers.
		Assert.All (prisoners, p => Assert.True (police == 0 || officers.Contains (p.GetComponent<NavAgentMove> ().FollowObject)));
		Vector3[] points = GameObject.FindGameObjectsWithTag ("PrisonerPosition").Select (r => r.transform.position).ToArray ();
		// Each officer must stand in the 22 by 22 square that runs toward +x and -z from some
		// PrisonerPosition marker, e.g. a marker at (0, 0, 0) allows x from 0 to 22 and z from -22
		// to 0.
		Assert.All (officers, p => Assert.Contains (points, r => p.transform.position.x >= r.x && p.transform.position.x <= r.x + 22 && p.transform.position.z >= r.z - 22 && p.transform.position.z <= r.z));
		Assert.All (prisoners, p => Assert.Equal (prisonerBats, p.transform.FindChild ("PrisonerBat").gameObject.activeSelf));
		Assert.Equal (level == 8, Find ("Gangster") != null);
		Assert.Equal (weaponBtn, UI ().weaponBtn.activeSelf);
		Assert.Equal (shieldBtn, UI ().shieldBtn.activeSelf);
		Assert.Equal (hint, UI ().hint.activeSelf);
		Assert.Equal (bat, Find ("Bat") != null);
		Assert.Equal (!bat, Find ("Fists") != null);
	}

	[Fact]
	public void PlayerHitsShrinkThePrisonersBarUntilItDies () {
		Play ("easy", 1);
		Wait (1);
		GameObject prisoner = Prisoners ().Single ();
		Transform bar = Health (prisoner).Bar.transform;
		// A contact without Fire1 held is not a hit, so the bar stays full.
		Host.Contact (Find ("Fists"), prisoner, "OnTriggerEnter");
		Assert.Equal (1, bar.localScale.y);
		Hit (prisoner);
		// One hit takes 0.6 off the bar (1 to 0.4), and the next brings it to 0, not below.
		Assert.Equal (0.4f, bar.localScale.y, 3);
		Assert.Same (Find ("Player"), prisoner.GetComponent<NavAgentMove> ().FollowObject);
		Assert.True (Find ("ParticleList").GetComponent<AudioSource> ().isPlaying);
		Assert.NotNull (Find ("BloodParticle(Clone)"));
		Hit (prisoner);
		Assert.Equal (0, bar.localScale.y);
		Assert.True (Health (prisoner).isDead);
	}

	[Fact]
	public void PrisonerSwingsLowerThePlayersHealthUnlessTheShieldIsUp () {
		Play ("hard", 1);
		Wait (1);
		GameObject prisoner = Prisoners ().Single (), player = Find ("Player");
		Hit (prisoner);
		Assert.True (WaitFor (() => prisoner.GetComponent<IsHittingScript> ().isHitting, 5));
		Assert.True (Vector3.Distance (prisoner.transform.position, player.transform.position) <= 1.5f);
		// Fire2 raises the shield, so the hands' contact leaves the slider at 1, while an
		// unshielded swing takes 0.1 off it.
		Host.held.Add ("Fire2");
		Wait (0.02f);
		Host.Contact (Find ("Hands"), player, "OnTriggerEnter");
		Assert.Equal (1, Find ("PlayerSlider").GetComponent<Slider> ().value);
		Host.held.Remove ("Fire2");
		Swing (prisoner, player);
		Assert.Equal (0.9f, Find ("PlayerSlider").GetComponent<Slider> ().value, 3);
	}

	[Fact]
	public void KillingEveryPrisonerWinsAndUnlocksTheNextLevel () {
		Play ("easy", 1);
		Wait (1);
		for (int i = 0; i < 3; i++) Hit (Prisoners ().Single ());
		// The success panel shows within 11 seconds, and the saved Easy count becomes 2, which
		// opens level 2.
		Wait (11);
		Assert.Equal ("1 / 1", Find ("PrisonerCountText").GetComponent<Text> ().text);
		Assert.True (Find ("LevelSuccessSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (Vector3.zero, Position ("LevelSuccessPanel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Easy"));
	}

	[Fact]
	public void PrisonersDownBeforeTheLastSpawnsStillCount () {
		Play ("easy", 2);
		Wait (1);
		GameObject first = Prisoners ().First ();
		while (!Health (first).isDead) Hit (first);
		Wait (15);
		foreach (GameObject p in Prisoners ())
			while (!Health (p).isDead) Hit (p);
		Wait (4);
		Assert.Equal ("3 / 3", Find ("PrisonerCountText").GetComponent<Text> ().text);
	}

	[Fact]
	public void OnLevel8TheGangsterMustGoDownToo () {
		Play ("medium", 8);
		Wait (15);
		foreach (GameObject p in Prisoners ())
			while (!Health (p).isDead) Hit (p);
		Wait (11);
		// All prisoners down is not enough on level 8: the panel stays hidden until the Gangster
		// dies too.
		Assert.Equal (new Vector3 (0, -20, 0), Position ("LevelSuccessPanel"));
		GameObject gangster = Find ("Gangster");
		while (!Health (gangster).isDead) Hit (gangster);
		Wait (11);
		Assert.Equal (Vector3.zero, Position ("LevelSuccessPanel"));
	}

	[Fact]
	public void RunningOutOfHealthLosesTheLevel () {
		Play ("hard", 1);
		Wait (1);
		GameObject prisoner = Prisoners ().Single (), player = Find ("Player");
		Hit (prisoner);
		// Ten swings at 0.1 each use up the whole slider, and the player dies.
		for (int i = 0; i < 10; i++) Swing (prisoner, player);
		Assert.True (Health (player).isDead);
		Assert.NotNull (Find ("EndCam"));
		Wait (11);
		Assert.True (Find ("LevelFailSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (Vector3.zero, Position ("LevelFailPanel"));
	}

	[Fact]
	public void ClickMovesThePlayerAndIdlePrisonersPlayIdles () {
		Play ("easy", 3);
		// The click at (6, 4) sends the player to ground point (6, 0, 4).
		Host.Click (6, 4);
		Wait (3);
		Assert.Equal (new Vector3 (6, 0, 4), Position ("Player"));
		Wait (3);
		Animator idle = Prisoners ().First ().GetComponent<Animator> ();
		Assert.Contains (Enumerable.Range (0, 5), i => idle.GetBool ("RandomIdle" + i));
	}

	[Fact]
	public void PrisonersWalkToThePoliceWhoFightBackAndThePlayerCannotDie () {
		Play ("easy", 5);
		GameObject light = Find ("Light1");
		// Light1 must go off and then on again, each within a second.
		Assert.True (WaitFor (() => !light.activeSelf, 1) && WaitFor (() => light.activeSelf, 1));
		Wait (15);
		GameObject prisoner = Prisoners ().First (), officer = Find ("policeMan(Clone)"), player = Find ("Player");
		Swing (prisoner, officer);
		Assert.True (Vector3.Distance (prisoner.transform.position, officer.transform.position) <= 1.5f);
		Assert.True (officer.GetComponent<NavAgentMove> ().enabled);
		Assert.Same (prisoner, officer.GetComponent<NavAgentMove> ().FollowObject);

		Hit (prisoner);
		// Twelve swings at 0.1 would remove 1.2, but the slider stops at 0, and on easy level 5
		// the player does not die.
		for (int i = 0; i < 12; i++) Swing (prisoner, player);
		Assert.Equal (0, Find ("PlayerSlider").GetComponent<Slider> ().value);
		Assert.False (Health (player).isDead);
	}

	[Fact]
	public void HomeFromThePanelReturnsToTheModesWithOneMusicAndTheNextLevelOpen () {
		Play ("easy", 1);
		Wait (1);
		for (int i = 0; i < 3; i++) Hit (Prisoners ().Single ());
		Wait (11);
		Call ("UIManager", "HomeBtnPressed");
		Wait (2);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (Vector3.zero, Position ("easy"));
		// Returning home must not leave a second BGsound from the earlier menu visit.
		Assert.Single (GameObject.FindGameObjectsWithTag ("Untagged"), g => g.name == "BGsound");
		Assert.True (Find ("BGsound").GetComponent<AudioSource> ().isPlaying);
		Call ("MainMenu", "ModeSelect", Find ("easy"));
		Wait (2);
		// Winning level 1 makes level 2's button interactable.
		Assert.True (Find ("2").GetComponent<Button> ().interactable);
	}
}
