// The scenes of the build list, built as the engine would load them: only what the scripts look up by
// name, tag or field. Art is a blank placeholder object.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register () {
		// The list position is the build index: MainMenu 0, Level1 1, Milk2 to Milk4 2 to 4, Bank
		// 5, Ship 6; loading by name takes the first matching key.
		Host.scenes = new List<KeyValuePair<string, System.Action>> {
			new ("MainMenu", MainMenuScene), new ("Level1", Level1Scene), new ("Milk2", MilkScene), new ("Milk3", MilkScene),
			new ("Milk4", MilkScene), new ("Bank", BankScene), new ("Ship", ShipScene),
		};
	}

	/// <summary>
	/// Objects made without a parent are roots, which Host.Load destroys at the next load; objects
	/// built during a load get no Awake until the whole scene is built.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Add suits Behaviour types only, since it sets enabled; a disabled script still gets Awake
	/// from Host, but no Start or Update until it is enabled.
	/// </summary>
	static T Add<T> (GameObject g, bool enabled = true) where T : Behaviour, new() {
		T c = g.AddComponent<T> ();
		c.enabled = enabled;
		return c;
	}

	// A panel that slides from `from` to `to`; `playing`: its intro runs at load.
	static GameObject Slide (GameObject g, Vector3 from, Vector3 to, bool playing = false) {
		// The tween is enabled only when playing is true, so other panels wait for PlayForward;
		// the object is placed at from so a waiting panel sits at its start point.
		TweenPosition t = Add<TweenPosition> (g, playing);
		t.from = from;
		t.to = to;
		// At the tween's step of 0.02 per Update, 0.5 s gives 0.04 per frame, so 25 frames end the
		// slide.
		t.duration = 0.5f;
		g.transform.position = from;
		return g;
	}

	static GameObject Popup (string name) {
		GameObject g = Obj (name);
		// The TweenScale is disabled and its to defaults to one, so PlayForward grows the popup
		// from the zero scale set below to full size.
		Add<TweenScale> (g, false).duration = 0.5f;
		g.transform.localScale = Vector3.zero;
		return g;
	}

	static void MainMenuScene () {
		// The MainCamera tag is what Camera.main searches for.
		GameObject cam = Obj ("Main Camera", tag: "MainCamera");
		Add<Camera> (cam);
		// The zoom starts disabled and, when played, goes from the default field of view of 60 to
		// 40.
		Add<TweenFOV> (cam, false).to = 40;
		Add<AudioSource> (Obj ("BtnTap"));
		GameObject bg = Obj ("BGsound");
		Add<AudioSource> (bg);
		Add<BGSoundScript> (bg);

		MainMenu mm = Add<MainMenu> (Obj ("MainMenu"));
		mm.logo = Slide (Obj ("logo"), new Vector3 (0, 20, 0), new Vector3 (0, 5, 0), true);
		// This spin is enabled, so at load the logo turns from -30 degrees about z back to zero
		// while it slides down.
		TweenRotation spin = Add<TweenRotation> (mm.logo);
		spin.from = new Vector3 (0, 0, -30);
		spin.duration = 0.5f;
		mm.SoundBtn = Obj ("SoundBtn");
		Add<RawImage> (mm.SoundBtn);
		mm.MusicBtn = Obj ("MusicBtn");
		Add<RawImage> (mm.MusicBtn);
		mm.settingsPopup = Popup ("settingsPopup");
		mm.SoundText = new[] { new Texture { name = "SoundOff" }, new Texture { name = "SoundOn" } };
		mm.Indicators = Obj ("Indicators");
		mm.ManStartPos = Obj ("ManStartPos");
		mm.feedbackPopup = Popup ("feedbackPopup");
		string[] buttons = { "PlayBtn", "MoreGamesBtn", "SettingsBtn", "RateBtn", "Back" };
		// Button i sits on row y = -i; the first four (PlayBtn to RateBtn) slide from x -20 to 0
		// at load, and Back (i = 4) waits with a target of x -8.
		mm.buttons = buttons.Select ((n, i) => Slide (Obj (n), new Vector3 (-20, -i, 0), new Vector3 (i < 4 ? 0 : -8, -i, 0), i < 4)).ToArray ();
		// Loading starts inactive, so its LoadingTimer gets no Awake during this load.
		mm.Loading = Obj ("Loading", active: false);
		mm.Loading.AddComponent<LoadingTimer> ();
		mm.LevelSelection = Slide (Obj ("LevelSelection"), new Vector3 (0, -20, 0), Vector3.zero);
		mm.modeSelection = Obj ("modeSelection");
		string[] modes = { "easy", "medium", "hard" };
		// The easy, medium and hard entries hang under modeSelection, each waiting at x 20 on its
		// own row.
		for (int i = 0; i < 3; i++) Slide (Obj (modes[i], mm.modeSelection), new Vector3 (20, -i, 0), new Vector3 (0, -i, 0));
		mm.player = Figure ("player", false);
		mm.Prisoner = Figure ("Prisoner", true);
		// The prisoner figure follows the player, but neither walks until its NavAgentMove is
		// enabled.
		mm.Prisoner.GetComponent<NavAgentMove> ().FollowObject = mm.player;
		mm.CrosspromoImage = Obj ("CrosspromoImage");
		mm.SoundObj = Obj ("SoundObj", active: false);
		mm.LevelBtnParent = Obj ("LevelBtnParent", mm.LevelSelection);
		// Level buttons are named 1 to 8, and each has an unlock child.
		for (int i = 1; i <= 8; i++) {
			GameObject b = Obj (i.ToString (), mm.LevelBtnParent);
			Add<Button> (b);
			Obj ("unlock", b);
		}
	}

	// A menu figure: walks once NavAgentMove is turned on.
	static GameObject Figure (string name, bool police) {
		GameObject g = Person (Obj (name), police, 0);
		g.GetComponent<NavAgentMove> ().enabled = false;
		return g;
	}

	/// <summary>
	/// reach becomes the agent's stoppingDistance: 0 walks right onto the target, while the enemies
	/// below stop 1.5 short.
	/// </summary>
	static GameObject Person (GameObject g, bool police, float reach) {
		Add<Animator> (g);
		Add<NavMeshAgent> (g).stoppingDistance = reach;
		Add<NavAgentMove> (g).police = police;
		Add<AIEnemyHit> (g);
		Add<IsHittingScript> (g);
		Add<CapsuleCollider> (g);
		return g;
	}

	static HealthScript Health (GameObject g) {
		HealthScript h = Add<HealthScript> (g);
		// The bar is nested as g, then BarHolder, then Bar.
		h.Bar = Obj ("Bar", Obj ("BarHolder", g));
		return h;
	}

	static GameObject Weapon (string name, GameObject owner, bool active, bool bat = false) {
		GameObject w = Obj (name, owner, active);
		Add<WeaponHit> (w).hasBat = bat;
		Add<Collider> (w);
		return w;
	}

	static void Level1Scene () {
		GameObject cam = Obj ("Main Camera", tag: "MainCamera");
		Add<Camera> (cam);
		GameObject audios = Obj ("Audios");
		foreach (string n in new[] { "Buzzer", "LevelSuccessSound", "LevelFailSound" }) Add<AudioSource> (Obj (n, audios));
		AssignPArticleList particles = Add<AssignPArticleList> (Obj ("ParticleList"));
		// Nine particles, HitParticle0 to HitParticle8, with clips Hit1 to Hit3 below.
		particles.particlesList = Enumerable.Range (0, 9).Select (i => Obj ("HitParticle" + i, particles.gameObject)).ToArray ();
		particles.bloodParticle = Obj ("BloodParticle", particles.gameObject);
		particles.HitSound = Add<AudioSource> (particles.gameObject);
		particles.soundList = Enumerable.Range (1, 3).Select (i => new AudioClip { name = "Hit" + i }).ToArray ();
		// Three spawn markers are tagged PrisonerPosition.
		foreach (Vector3 p in new[] { new Vector3 (10, 0, -10), new Vector3 (-10, 0, -10), new Vector3 (0, 0, 10) })
			Obj ("PrisonerPosition", tag: "PrisonerPosition").transform.position = p;

		UIManager ui = Add<UIManager> (Obj ("UIManager"));
		ui.GameplayUI = Obj ("GameplayUI", ui.gameObject);
		ui.weaponBtn = Obj ("weaponBtn", ui.GameplayUI);
		ui.shieldBtn = Obj ("shieldBtn", ui.GameplayUI);
		ui.hint = Obj ("hint", ui.GameplayUI, false);
		ui.LevelSuccessPanel = Slide (Obj ("LevelSuccessPanel", ui.gameObject), new Vector3 (0, -20, 0), Vector3.zero);
		ui.LevelFailPanel = Slide (Obj ("LevelFailPanel", ui.gameObject), new Vector3 (0, -20, 0), Vector3.zero);
		Slider slider = Add<Slider> (Obj ("PlayerSlider", ui.gameObject));
		// The player's health slider starts full.
		slider.value = 1;

		GameObject player = Person (Obj ("Player", tag: "Player"), false, 0);
		ui.RadarCam = Obj ("RadarCam", player);
		Add<Camera> (ui.RadarCam);
		Obj ("RadarMark", player);
		// EndCam is tagged MainCamera but inactive, so Camera.main cannot return it until it is
		// switched on.
		Add<Camera> (Obj ("EndCam", player, false, "MainCamera"));
		// Fists start shown and Bat hidden; only Bat has hasBat set.
		GameObject fists = Weapon ("Fists", player, true), bat = Weapon ("Bat", player, false, true);
		Health (player).PlayerSlider = slider;
		ActiveWeapon arms = Add<ActiveWeapon> (player);
		// ShowWeapon on the player reveals the bat, and ShowShield reveals the hidden shield.
		arms.Weapon = bat;
		arms.Shield = Obj ("Shield", player, false);
		// The weapons order is fists then bat, the order that NextWeapon cycles through.
		Add<HeroCtrl> (player).weapons = new[] { fists, bat };
		Add<HeroCamera> (player).cam = cam.transform;
		Add<Radar> (player).blip = Obj ("RadarBlip");

		// The prisoner, police and gangster objects start inactive, so none of their scripts runs
		// until activated; GeneratePrisoners holds them below.
		GameObject prisoner = Person (Obj ("prisoner", active: false, tag: "Prisoner"), true, 1.5f);
		prisoner.transform.position = new Vector3 (0, 0, 8);
		Health (prisoner);
		Add<RandomIdleAnim> (prisoner, false);
		Weapon ("Hands", prisoner, true);
		// The prisoner's bat starts hidden; ChangeEnemyWeaponState marks it as a bat and shows it.
		Add<ActiveWeapon> (prisoner).Weapon = Weapon ("PrisonerBat", prisoner, false);

		GameObject police = Person (Obj ("policeMan", active: false, tag: "Police"), true, 1.5f);
		// The policeman does not walk on its own.
		police.GetComponent<NavAgentMove> ().enabled = false;
		Obj ("PoliceCam", police);
		Obj ("PoliceMark", police);
		Weapon ("Baton", police, true);
		Add<HeroCamera> (police);
		Add<HeroCtrl> (police);
		Add<PolicePrefatHit> (police);

		// The gangster shares the Prisoner tag and chases the player.
		GameObject gangster = Person (Obj ("Gangster", active: false, tag: "Prisoner"), true, 1.5f);
		gangster.transform.position = new Vector3 (-5, 0, 8);
		gangster.GetComponent<NavAgentMove> ().FollowObject = player;
		Health (gangster);

		GeneratePrisoners gen = Add<GeneratePrisoners> (Obj ("generatePrisons"));
		gen.Player = player;
		gen.prisoner = prisoner;
		gen.policeMan = police;
		gen.Gangster = gangster;
		gen.PrisonerCountText = Add<Text> (Obj ("PrisonerCountText", ui.gameObject));
		gen.easyLevelAnimator = new RuntimeAnimatorController { name = "EasyLevel" };

		GameObject car = Obj ("PoliceCar");
		Add<PoliceLiteScript> (car).lights = Enumerable.Range (1, 4).Select (i => Obj ("Light" + i, car)).ToArray ();
	}

	// Milk round: MilkManager and GameManager number the levels by the loaded index (2, 3, 4).
	static void MilkScene () {
		GameManager gm = Add<GameManager> (Obj ("GameManager"));
		gm.GameplayUI = Obj ("GameplayUI", active: false);
		gm.LevelSuccessPanel = Slide (Obj ("LevelSuccessPanel"), new Vector3 (0, -20, 0), Vector3.zero);
		Add<AnimationCamScript> (Obj ("AnimationCam"));
		GameObject tank = Obj ("TankFill");
		Add<Image> (tank);
		GameObject shop = Obj ("MilkShop");
		MilkManager milk = Add<MilkManager> (shop);
		// Three bottles are needed.
		milk.MilkBottles_Required = 3;
		milk.TankFill_Slider = tank;
		Add<Collider> (shop);
		Add<Renderer> (shop);
		Add<Text> (Obj ("MilkBottleNum"));
		Add<Text> (Obj ("DropPoints_Num"));
		Add<Slider> (Obj ("FillSlider"));
		GameObject drop = Obj ("DropSlider");
		Add<Slider> (drop);
		// Three houses, each pointing at the shared drop slider and tank, with a disabled particle
		// emitter.
		for (int i = 1; i <= 3; i++) {
			GameObject house = Obj ("House" + i);
			MilkCustomer customer = Add<MilkCustomer> (house);
			customer.MilkDrop_Slider = drop;
			customer.TankFill_Slider = tank;
			Add<Collider> (house);
			Add<Renderer> (house);
			Add<ParticleEmitter> (house, false);
		}
		// Rigidbody is a Component rather than a Behaviour, so it is added directly instead of
		// through Add.
		GameObject vehicle = Obj ("Vehicle", tag: "Vehicle");
		vehicle.AddComponent<Rigidbody> ();
		Add<Collider> (vehicle);
		GameObject car = Obj ("Car");
		// The collider tagged Player sits on a child of Car.
		Add<Collider> (Obj ("Player", car, tag: "Player"));
		Add<Animator> (Obj ("car2", car), false);
		GameObject man = Obj ("Man");
		Add<ManCollision> (man).canCollide = true;
		Add<ManWalk> (man);
		Add<Animator> (man);
		man.AddComponent<Rigidbody> ();
		Add<CapsuleCollider> (man);
	}

	static void ShipScene () {
		// The gameplay UI stays hidden until StartBtnPressed.
		Add<ShipGameManager> (Obj ("GameManager")).GameplayUI = Obj ("GameplayUI", active: false);
		Add<AnimationCompleteMethods> (Obj ("CraneCam"));
	}

	static void BankScene () {
		// A bare Player object, with no components.
		Obj ("Player");
		Add<AudioSource> (Obj ("BtnTap"));
		BankGameManager bank = Add<BankGameManager> (Obj ("GameManager"));
		bank.CashPlacesParent = Obj ("CashPlacesParent");
		// Three cash places are children of CashPlacesParent.
		for (int i = 1; i <= 3; i++) Obj ("CashPlace" + i, bank.CashPlacesParent);
		bank.LastCashPlace = Obj ("LastCashPlace");
		bank.DriveCarPlace = Obj ("DriveCarPlace");
		bank.GameplayUI = Obj ("GameplayUI");
		bank.LevelSuccessPanel = Slide (Obj ("LevelSuccessPanel"), new Vector3 (0, -20, 0), Vector3.zero);
		bank.LevelFailPanel = Slide (Obj ("LevelFailPanel"), new Vector3 (0, -20, 0), Vector3.zero);
		bank.PausePanel = Slide (Obj ("PausePanel"), new Vector3 (0, -20, 0), Vector3.zero);
		// The first door waits to slide from the origin to x 3, and its tween is kept for the
		// manager.
		bank.FirstDoorAnimation = Slide (Obj ("FirstDoor"), Vector3.zero, new Vector3 (3, 0, 0)).GetComponent<TweenPosition> ();
		GameObject frame = Obj ("SecondDoorFrame");
		// The frame turns to y 90 and its door child to y -90; both tweens start disabled.
		Add<TweenRotation> (frame, false).to = new Vector3 (0, 90, 0);
		bank.SecondDoorAnimation = Add<TweenRotation> (Obj ("SecondDoor", frame), false);
		bank.SecondDoorAnimation.to = new Vector3 (0, -90, 0);
	}
}
