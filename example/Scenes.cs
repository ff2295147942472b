// The build's scenes, made from code as the editor would save them: objects, components and their inspector
// fields. Art is left out; texts, buttons and notices are plain objects. The tests build the same scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene method runs inside Player.Load while Player.building is set, so every object it makes
/// joins that scene at once, and Player.Find can reach objects built a few lines earlier.
/// </summary>
public static class Scenes {
	/// <summary>
	/// These are made in Register, outside any scene build, so they stay out of the scene's
	/// objects; only Instantiate puts copies of them into a scene.
	/// </summary>
	public static GameObject egg, rooster, chicken;
	// the scene's event for a tapped object of each tag
	public static Dictionary<string, Action> onTap = new Dictionary<string, Action>();

	public static void Register() {
		egg = Prefab("Egg");
		rooster = Prefab("Rooster");
		chicken = Prefab("Chicken");
		// List order is build order: Splash is index 0, Menu 1, and so on to Game at 9.
		// Challenge() does not call Round, since Game calls it after its own Round, so this entry
		// runs Round first for Challenge's Player.Find<GameManager> to find.
		Player.Build(("Splash", () => Add<LoadingScene>()), ("Menu", Menu), ("Classic", Classic), ("Help", Help),
			("Challenge", () => { Round(); Challenge(); }), ("Timed", Timed), ("Chicken", Chicken), ("Credits", Credits),
			("Eggs", Eggs), ("Game", Game));
	}

	// a tap reaches the object as OnMouseDown, and scores through the scene's event unless paused
	public static void Tap(GameObject go) {
		go.SendMessage("OnMouseDown");
		// The message goes first and pauseCheck is read after it. A tag with no event, such as any
		// tag in Classic or Chicken in Challenge, only gets the message.
		if (!DestroyOnTouch.pauseCheck && onTap.TryGetValue(go.tag, out var scored)) scored();
	}

	/// <summary>
	/// The constructor makes the Transform component 0. Instantiate skips it and clones these four,
	/// in this order, onto each copy.
	/// </summary>
	static GameObject Prefab(string tag) {
		var go = new GameObject { tag = tag };
		go.AddComponent<DestroyOnTouch>();
		go.AddComponent<CheckTags>();
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>().drag = 2;
		return go;
	}

	static GameObject Obj(bool active = true) {
		var go = new GameObject();
		go.SetActive(active);
		return go;
	}

	static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	static Transform[] Points() => new[] { -2f, 0f, 2f }.Select(x => {
		var t = new GameObject().transform;
		t.position = new Vector3(x, 6, 0);
		return t;
	}).ToArray();

	static void Menu() {
		var m = Add<MainMenu>();
		m.loginSuccess = Obj(false);
		m.loginFailed = Obj(false);
		m.logoutSuccess = Obj(false);
		m.hudCanvas = Add<Canvas>();
		m.mainmenuCanvas = Add<Canvas>();
		var a = Add<AudioManager>();
		a.audioOn = Obj();
		a.audioOff = Obj(false);
		var c = Add<AudioControl>();
		// AudioControl gets the same two icon objects as AudioManager, so a toggle from either one
		// shows on the same icons.
		c.audioOn = a.audioOn;
		c.audioOff = a.audioOff;
		var s = Add<SettingManager>();
		s.settingMenu = Obj(false);
		s.settingButton1 = Obj();
		s.settingButton2 = Obj(false);
		var yes = Add<YesNoMenu>();
		var no = Add<NoMenu>();
		// The yes and no menus share these three objects, so what one hides the other shows again.
		no.hudCanvas = yes.hudCanvas = Obj();
		no.yesnoMenu = yes.yesnoMenu = Obj(false);
		no.exitButton = yes.exitButton = Obj();
		Add<Quit>();
		Add<HelpButton>().level = "Help";
		Add<HelpMenu>();
		Add<Credit>().level = "Credits";
		Add<EggMenu>().level = "Eggs";
		Add<NavigationManager>();
		Add<GameManager>();
	}

	// what every round's scene holds beside its controller
	static GameManager Round() {
		var g = Add<GooglePlayServices>();
		g.loginSuccess = Obj(false);
		g.loginFailed = Obj(false);
		g.loggedOutSuccessful = Obj(false);
		var music = new GameObject();
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioSetting>();
		var p = Add<PauseManager>();
		p.canvas = Add<Canvas>();
		p.canvas.enabled = false;
		p.playButton = Obj(false);
		p.pauseButton = Obj(false);
		var gm = Add<GameManager>();
		gm.pauseManager = p;
		gm.pauseButton = p.pauseButton;
		gm.hudCanvas = Add<Canvas>();
		Add<DestroyOnContact>().gameObject.AddComponent<Collider>();
		Add<NavigationManager>().pauseManager = p;
		Add<InGameRestart>();
		// onTap is static and outlives scene loads, so each round starts with no events. Without
		// this, a Timed event would still score in Classic.
		onTap = new Dictionary<string, Action>();
		return gm;
	}

	static void Classic() {
		var gm = Round();
		var c = gm.classicGC = Add<StartClassicGameController>();
		c.classicMode = new[] { egg, rooster, chicken };
		c.spawnPoints = Points();
		c.timeLeft = 30;
		c.scoreText = Add<Text>();
		c.highscoreText = Add<Text>();
		c.timerText = Add<Text>();
		c.pauseButton = gm.pauseButton;
		c.homeButton = Obj(false);
		c.restartButton = Obj(false);
		c.bossChicken = Obj(false);
		c.bonusText = Obj(false);
		c.gratzText = Obj(false);
		c.gameOverText = Obj(false);
		// These are found, not made: Round built them earlier in this same scene.
		c.audioSetting = Player.Find<AudioSetting>();
		c.gps = Player.Find<GooglePlayServices>();
		gm.score = Add<Score>();
	}

	static StartChallengeGameController Challenge() {
		var gm = Player.Find<GameManager>();
		var c = gm.challengeGC = Add<StartChallengeGameController>();
		c.challengeMode = new[] { egg, rooster, chicken };
		c.spawnPoints = Points();
		c.spawnWait = 0.8f;
		c.scoreText = Add<Text>();
		c.highscoreText = Add<Text>();
		c.levelText = Add<Text>();
		c.highestlevelText = Add<Text>();
		c.pauseButton = gm.pauseButton;
		c.homeButton = Obj(false);
		c.restartButton = Obj(false);
		c.gameOverText = Obj(false);
		c.audioManager = Player.Find<AudioSetting>();
		c.gps = Player.Find<GooglePlayServices>();
		var s = gm.scorelevelManager = Add<ScoreLevelManager>();
		// These are the prefabs' own Rigidbody components. A change made through them is carried
		// into every drop cloned later, as Instantiate copies field values when it clones.
		s.rooster = rooster.GetComponent<Rigidbody>();
		s.egg = egg.GetComponent<Rigidbody>();
		s.scoreText = c.scoreText;
		s.highscoreText = c.highscoreText;
		s.levelText = c.levelText;
		s.highlevelText = c.highestlevelText;
		s.eggValue = 10;
		s.roosterValue = 20;
		s.cookedEggValue = 30;
		s.burntEggValue = -10;
		s.cookedChickenValue = 50;
		s.burntChickenValue = -20;
		s.levelUp = Obj(false);
		onTap["Egg"] = s.AddPoint;
		onTap["Rooster"] = s.ExtraPoint;
		return c;
	}

	static void Timed() {
		var gm = Round();
		var t = gm.timedModeGC = Add<TimedModeGameController>();
		t.challengeMode = new[] { egg, rooster, chicken };
		t.spawnPoints = Points();
		t.timeLeft = 30;
		t.egg = Add<Image>();
		t.rooster = Add<Image>();
		t.levelText = Add<Text>();
		t.highestlevelText = Add<Text>();
		t.timerText = Add<Text>();
		t.eggText = Add<Text>();
		t.roosterText = Add<Text>();
		t.objectivePanel = Obj(false);
		t.pauseButton = gm.pauseButton;
		t.homeButton = Obj(false);
		t.restartButton = Obj(false);
		t.gameOverText = Obj(false);
		t.audioManager = Player.Find<AudioSetting>();
		var g = t.gps = Player.Find<GooglePlayServices>();
		var l = gm.level = Add<Level>();
		l.timeModeGC = t;
		l.levelText = t.levelText;
		l.highlevelText = t.highestlevelText;
		l.eggText = t.eggText;
		l.roosterText = t.roosterText;
		l.timerTextDisplay = Add<Text>();
		l.subTime = Add<Text>();
		l.levelUp = Obj(false);
		// An egg tap counts in both Level and GooglePlayServices, whose tally drives the egg
		// achievements that MenuTests checks.
		onTap["Egg"] = () => { l.AddEgg(); g.AddEgg(); };
		onTap["Rooster"] = l.AddRooster;
		onTap["Chicken"] = l.DisplaySubTime;
	}

	static void Help() {
		var h = Add<HelpSetup>();
		// These start opposite to what MenuTests expects after the first frame, so the page shown
		// then comes from the scene's own start-up, not from these defaults.
		h.mainCanvas = Obj(false);
		h.classicCanvas = Obj();
		h.challengeCanvas = Obj();
		h.timedCanvas = Obj();
		Add<BackButton>().level = "Menu";
	}

	static void Chicken() {
		Add<ChickenButton>().guiSkin = new GUISkin();
		Add<BackButton>().level = "Menu";
	}

	static void Credits() {
		var c = Add<LoadingCredit>();
		c.myCamera = Add<Camera>().gameObject;
		c.level = "Menu";
		Add<BackButton>().level = "Menu";
	}

	static void Eggs() {
		Add<ChickenMenu>();
		Add<BackButton>().level = "Menu";
	}

	// one scene for GameController's classic and challenge rounds, started by its buttons
	static void Game() {
		Round();
		var challenge = Challenge();
		// It is disabled, so the frame loop gives it no Start or Update until enabled is set
		// again.
		challenge.enabled = false;
		var go = new GameObject();
		go.AddComponent<AudioSource>();
		var g = go.AddComponent<GameController>();
		g.challengeGC = challenge;
		g.classicMode = new[] { egg, rooster, chicken };
		g.spawnPoints = Points();
		g.timeLeft = 30;
		// This is the music object's AudioSource from Round, found through AudioSetting, not the
		// one on GameController's own object.
		g.bgMusic = Player.Find<AudioSetting>().GetComponent<AudioSource>();
		g.timerText = Add<Text>();
		// These texts and buttons are the challenge controller's own, so both controllers work on
		// the same screen items.
		g.scoreText = challenge.scoreText;
		g.highscoreText = challenge.highscoreText;
		g.pauseButton = challenge.pauseButton;
		g.homeButton = challenge.homeButton;
		g.bossChicken = Obj(false);
		g.bonusText = Obj(false);
		g.gratzText = Obj(false);
		g.gameOverText = challenge.gameOverText;
		Add<StartButton>().gameController = g;
		Add<StartGame>().gameController = g;
		Add<Restart>().gc = g;
	}
}
