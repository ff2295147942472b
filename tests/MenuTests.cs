/*
 * Drives the menu scenes and the rounds' sign-in, sound and quit paths by calling the components'
 * handlers as taps would, then checks the shown objects, the loaded level, the Play Games records
 * and the saved prefs. Each test begins with Launch.Boot, which puts the static fields back as at
 * launch, deletes the prefs file unless told to keep it, and runs one frame, so every boot starts
 * clean. Time moves only through Player.Run at 0.02 s a frame, and a scene load asked for during a
 * frame happens at that frame's end.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void Splash_loads_the_menu_after_one_and_a_half_seconds() {
		Launch.Boot(0);
		// Boot's frame plus 70 more bring the clock to 1.42 s and the level is still 0; ten more
		// frames reach 1.62 s, and by then Menu is loaded.
		Player.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Player.Run(0.2f);
		Assert.Equal(Launch.Menu, Application.loadedLevel);
	}

	[Fact]
	public void Main_menu_shows_the_menu_until_start_game() {
		Launch.Boot(Launch.Menu);
		var m = Player.Find<MainMenu>();
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.False(m.hudCanvas.enabled);
		Assert.True(m.mainmenuCanvas.enabled);
		m.StartGame();
		Assert.True(m.hudCanvas.enabled);
		Assert.False(m.mainmenuCanvas.enabled);
	}

	[Fact]
	public void Sign_in_and_out_show_their_notices() {
		Launch.Boot(Launch.Menu);
		var m = Player.Find<MainMenu>();
		m.LogIn();
		// Seventy frames after LogIn the notice is still shown; ten more and it is hidden, so it
		// lasts between 1.4 and 1.6 s.
		Player.Run(1.4f);
		Assert.True(m.loginSuccess.activeSelf);
		Player.Run(0.2f);
		Assert.False(m.loginSuccess.activeSelf);
		m.LogOut();
		Assert.True(m.logoutSuccess.activeSelf);
		Assert.False(Social.localUser.authenticated);
		// refuseSignIn is static and holds until the next Boot resets it to false, which is why
		// the Classic boot below signs in again.
		PlayGamesPlatform.refuseSignIn = true;
		m.LogIn();
		Assert.True(m.loginFailed.activeSelf);
		Assert.False(m.loginSuccess.activeSelf);

		Launch.Boot(Launch.Classic);
		var g = Player.Find<GooglePlayServices>();
		// The round signs in during its first frame with no call from the test. Counting Boot's
		// frame, its notice is up at 0.42 s and gone by 0.62 s.
		Assert.True(Social.localUser.authenticated);
		Player.Run(0.4f);
		Assert.True(g.loginSuccess.activeSelf);
		Player.Run(0.2f);
		Assert.False(g.loginSuccess.activeSelf);
		g.LogOut();
		Assert.True(g.loggedOutSuccessful.activeSelf);
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void Play_games_gets_each_modes_achievement_and_the_egg_tiers() {
		// Each Boot resets PlayGamesPlatform's instance field, so progress holds only the id that
		// the new scene reported.
		foreach (var (scene, id) in new[] { (Launch.Challenge, "ACHIEVEMENT_ID_6"), (Launch.Classic, "ACHIEVEMENT_ID_7"), (Launch.Timed, "ACHIEVEMENT_ID_8") }) {
			Launch.Boot(scene);
			Assert.Equal(new[] { id }, Launch.PlayGames.progress.Keys);
			Assert.Equal(100, Launch.PlayGames.progress[id]);
		}
		var g = Player.Find<GooglePlayServices>();
		// Twenty-four eggs report nothing. The twenty-fifth reports 25 steps at once, stores the
		// count as numEgg, and puts the next tier's id at 0 progress.
		for (int i = 0; i < 24; i++) g.AddEgg();
		Assert.Empty(Launch.PlayGames.steps);
		g.AddEgg();
		Assert.Equal(25, PlayerPrefs.GetInt("numEgg"));
		Assert.Equal(25, Launch.PlayGames.steps["ACHIEVEMENT_ID_1"]);
		Assert.Equal(0, Launch.PlayGames.progress["ACHIEVEMENT_ID_2"]);
		Assert.Contains("ACHIEVEMENT_ID_8 100%", Launch.Log(g.ShowAchievements));

		Launch.Boot(Launch.Menu);
		var m = Player.Find<MainMenu>();
		// Menu does not sign in by itself, so the first call is refused and keeps nothing; after
		// LogIn the same call adds 25 steps.
		m.IncrementalAchievement();
		Assert.Empty(Launch.PlayGames.steps);
		m.LogIn();
		m.IncrementalAchievement();
		Assert.Equal(25, Launch.PlayGames.steps["ACHIEVEMENT_ID_1"]);
	}

	[Fact]
	public void Sound_setting_is_saved_and_read_again_after_a_restart() {
		Launch.Boot(Launch.Menu);
		var a = Player.Find<AudioManager>();
		a.TurnOn();
		Launch.Boot(Launch.Menu, keepSaved: true);
		a = Player.Find<AudioManager>();
		Assert.True(AudioManager.soundOn);
		Assert.True(a.audioOn.activeSelf);
		Assert.False(a.audioOff.activeSelf);
		a.TurnOff();
		Launch.Boot(Launch.Menu, keepSaved: true);
		a = Player.Find<AudioManager>();
		Assert.False(AudioManager.soundOn);
		Assert.False(a.audioOn.activeSelf);
		Assert.True(a.audioOff.activeSelf);
		Player.Find<AudioControl>().turnOn();
		Assert.True(a.audioOn.activeSelf);
		Assert.False(a.audioOff.activeSelf);
		// After turnOn the icons change, yet the round's music stays off. Only Launch.Round, which
		// turns sound on through AudioManager before loading, starts it.
		Launch.Load(Launch.Classic);
		Assert.False(Player.Find<AudioSource>().isPlaying);

		Launch.Round(Launch.Classic);
		Assert.True(Player.Find<AudioSource>().isPlaying);
		Player.Find<AudioSetting>().PauseMusic();
		Assert.False(Player.Find<AudioSource>().isPlaying);
	}

	[Fact]
	public void Settings_exit_confirmation_and_quit() {
		Launch.Boot(Launch.Menu);
		var s = Player.Find<SettingManager>();
		s.Open();
		Assert.Equal(new[] { true, false, true }, new[] { s.settingMenu.activeSelf, s.settingButton1.activeSelf, s.settingButton2.activeSelf });
		s.Close();
		Assert.Equal(new[] { false, true, false }, new[] { s.settingMenu.activeSelf, s.settingButton1.activeSelf, s.settingButton2.activeSelf });
		var yes = Player.Find<YesNoMenu>();
		yes.OnTouchDown();
		Assert.Equal(new[] { false, true, false }, new[] { yes.hudCanvas.activeSelf, yes.yesnoMenu.activeSelf, yes.exitButton.activeSelf });
		Player.Find<NoMenu>().OnTouchDown();
		Assert.Equal(new[] { true, false, true }, new[] { yes.hudCanvas.activeSelf, yes.yesnoMenu.activeSelf, yes.exitButton.activeSelf });

		Action[] quits = { Player.Find<Quit>().OnTouchDown, Player.Find<GameManager>().QuitGame, Player.Find<NavigationManager>().QuitApp };
		foreach (var quit in quits) {
			// Each quit sets running to false, so it is set back before the next one; otherwise
			// the assertion would pass with no quit at all.
			Player.running = true;
			quit();
			Assert.False(Player.running);
		}
		Launch.Boot(Launch.Classic);
		Player.Find<PauseManager>().Quit();
		Assert.False(Player.running);
	}

	static void Loads<T>(int scene, Action<T> press, int expected) where T : Component {
		Launch.Boot(scene);
		// LoadLevel only queues the scene, so one frame is run to reach the end of frame where
		// Player loads it.
		press(Player.Find<T>());
		Player.Run(Player.step);
		Assert.Equal(expected, Application.loadedLevel);
	}

	[Fact]
	public void Each_loader_loads_its_scene() {
		Loads<BackButton>(Launch.Help, b => b.OnTouchDown(), Launch.Menu);
		Loads<HelpButton>(Launch.Menu, b => b.OnTouchDown(), Launch.Help);
		Loads<Credit>(Launch.Menu, c => c.OnMouseDown(), Launch.Credits);
		Loads<EggMenu>(Launch.Menu, e => e.OnMouseDown(), Launch.Eggs);
		Loads<HelpMenu>(Launch.Menu, h => h.gameObject.SendMessage("OnMouseDown"), Launch.Help);
		Loads<ChickenMenu>(Launch.Eggs, c => c.gameObject.SendMessage("OnMouseDown"), Launch.Chicken);
		Loads<NavigationManager>(Launch.Menu, n => n.SwitchLevel("Timed"), Launch.Timed);
		Loads<NavigationManager>(Launch.Timed, n => n.Home("Menu"), Launch.Menu);
		Loads<GameManager>(Launch.Menu, g => g.LoadStartClassicScene("Classic"), Launch.Classic);
		Loads<GameManager>(Launch.Menu, g => g.LoadStartChallengeScene("Challenge"), Launch.Challenge);
		Loads<GameManager>(Launch.Menu, g => g.LoadHelpScene("Help"), Launch.Help);
		Loads<GameManager>(Launch.Challenge, g => g.LoadMenuScene("Menu"), Launch.Menu);
		Assert.False(StartChallengeGameController.ChallengeMode);
		Loads<GameManager>(Launch.Classic, g => g.LoadHomeScene("Menu"), Launch.Menu);
		Assert.False(StartClassicGameController.ClassicMode);

		// An unknown name logs the build settings error and queues nothing, so the level stays
		// Help.
		var log = Launch.Log(() => Loads<BackButton>(Launch.Help, b => { b.level = "Nowhere"; b.OnTouchDown(); }, Launch.Help));
		Assert.Contains("Scene 'Nowhere' couldn't be loaded", log);
	}

	[Fact]
	public void Help_shows_one_page_at_a_time() {
		Launch.Boot(Launch.Help);
		var h = Player.Find<HelpSetup>();
		bool[] Pages() => new[] { h.mainCanvas, h.classicCanvas, h.challengeCanvas, h.timedCanvas }.Select(c => c.activeSelf).ToArray();
		Assert.Equal(new[] { true, false, false, false }, Pages());
		h.classicMenu();
		Assert.Equal(new[] { false, true, false, false }, Pages());
		h.challengeMenu();
		Assert.Equal(new[] { false, false, true, false }, Pages());
		h.timedMenu();
		Assert.Equal(new[] { false, false, false, true }, Pages());
		h.mainMenu();
		Assert.Equal(new[] { true, false, false, false }, Pages());
	}

	[Fact]
	public void Chicken_page_scales_its_labels_to_the_screen() {
		Launch.Boot(Launch.Chicken);
		// This is half the default 1920 by 1080. It is set after Boot so that the next frame's
		// OnGUI draws at the new size. GUI.drawn then holds only that frame's labels, because each
		// frame clears it first.
		Screen.width = 960;
		Screen.height = 540;
		Player.Run(Player.step);
		Assert.Equal(new[] {
			(new Rect(377.5f, 0, 375, 50), "Don't Destroy"), (new Rect(425, 275, 450, 50), "Chicken"),
			(new Rect(377.5f, 300, 450, 50), "Worth -10 pts"), (new Rect(362.5f, 325, 450, 50), "When destroyed"),
			(new Rect(312.5f, 350, 450, 50), "chickens will attack you!") }, GUI.drawn);
	}

	[Fact]
	public void Credits_scroll_down_at_their_speed() {
		Launch.Boot(Launch.Credits);
		var c = Player.Find<LoadingCredit>();
		c.speed = 3;
		var y = c.myCamera.transform.position.y;
		// Fifty frames of 0.02 s make one second, so at speed 3 the camera moves 3 units down; the
		// check allows three decimal places.
		Player.Run(1);
		Assert.Equal(y - 3, c.myCamera.transform.position.y, 3);
	}
}
