// The scenes of the build list, built as the engine would load them: only what the scripts look up by
// name, tag or field (shared/SCENES.md). Art is a blank placeholder object.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register () {
		Host.scenes = new List<KeyValuePair<string, System.Action>> {
			new ("MainMenu", MainMenuScene), new ("Level1", null), new ("Milk2", null), new ("Milk3", null),
			new ("Milk4", null), new ("Bank", null), new ("Ship", null),
		};
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	static T Add<T> (GameObject g, bool enabled = true) where T : Behaviour, new() {
		T c = g.AddComponent<T> ();
		c.enabled = enabled;
		return c;
	}

	// A panel that slides from `from` to `to`; `playing`: its intro runs at load.
	static GameObject Slide (GameObject g, Vector3 from, Vector3 to, bool playing = false) {
		TweenPosition t = Add<TweenPosition> (g, playing);
		t.from = from;
		t.to = to;
		t.duration = 0.5f;
		g.transform.position = from;
		return g;
	}

	static GameObject Popup (string name) {
		GameObject g = Obj (name);
		Add<TweenScale> (g, false).duration = 0.5f;
		g.transform.localScale = Vector3.zero;
		return g;
	}

	static void MainMenuScene () {
		GameObject cam = Obj ("Main Camera", tag: "MainCamera");
		Add<Camera> (cam);
		Add<TweenFOV> (cam, false).to = 40;
		Add<AudioSource> (Obj ("BtnTap"));
		GameObject bg = Obj ("BGsound");
		Add<AudioSource> (bg);
		Add<BGSoundScript> (bg);

		MainMenu mm = Add<MainMenu> (Obj ("MainMenu"));
		mm.logo = Slide (Obj ("logo"), new Vector3 (0, 20, 0), new Vector3 (0, 5, 0), true);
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
		mm.buttons = buttons.Select ((n, i) => Slide (Obj (n), new Vector3 (-20, -i, 0), new Vector3 (i < 4 ? 0 : -8, -i, 0), i < 4)).ToArray ();
		mm.Loading = Obj ("Loading", active: false);
		mm.Loading.AddComponent<LoadingTimer> ();
		mm.LevelSelection = Slide (Obj ("LevelSelection"), new Vector3 (0, -20, 0), Vector3.zero);
		mm.modeSelection = Obj ("modeSelection");
		string[] modes = { "easy", "medium", "hard" };
		for (int i = 0; i < 3; i++) Slide (Obj (modes[i], mm.modeSelection), new Vector3 (20, -i, 0), new Vector3 (0, -i, 0));
		mm.player = Figure ("player", false);
		mm.Prisoner = Figure ("Prisoner", true);
		mm.Prisoner.GetComponent<NavAgentMove> ().FollowObject = mm.player;
		mm.CrosspromoImage = Obj ("CrosspromoImage");
		mm.SoundObj = Obj ("SoundObj", active: false);
		mm.LevelBtnParent = Obj ("LevelBtnParent", mm.LevelSelection);
		for (int i = 1; i <= 8; i++) {
			GameObject b = Obj (i.ToString (), mm.LevelBtnParent);
			Add<Button> (b);
			Obj ("unlock", b);
		}
	}

	// A menu figure: walks once NavAgentMove is turned on.
	static GameObject Figure (string name, bool police) {
		GameObject g = Obj (name);
		Add<Animator> (g);
		Add<NavMeshAgent> (g);
		Add<NavAgentMove> (g, false).police = police;
		Add<AIEnemyHit> (g);
		return g;
	}
}
