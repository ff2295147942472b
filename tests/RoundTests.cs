/*
 * Runs each game mode (classic, challenge, timed) end to end. Each test loads a scene through
 * Launch, advances it with Player.Run and checks controller flags, UI objects, live drops, scores
 * and saved PlayerPrefs. Game-over flags, scores and levels are static fields, so tests read them
 * directly, sometimes set them, and always begin by booting or launching a scene. Timings in the
 * comments below are the sums of the Run calls made since the scene started.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests {
	// an object of the prefab's kind reaches the bottom trigger
	static void Miss(GameObject prefab) {
		var dropped = UnityEngine.Object.Instantiate(prefab, default, Quaternion.identity);
		Player.Find<DestroyOnContact>().gameObject.SendMessage("OnTriggerEnter", dropped.GetComponent<Collider>());
		Player.Run(Player.step);
	}

	/// <summary>
	/// Reads isPlaying of the AudioSource that Player.Find returns; the round tests use it to check
	/// when audio starts and stops around game over.
	/// </summary>
	static bool Playing => Player.Find<AudioSource>().isPlaying;

	[Fact]
	public void Classic_round_spawns_counts_down_and_ends() {
		Launch.Round(Launch.Classic);
		var c = Player.Find<StartClassicGameController>();
		// Nothing has spawned at 0.4. At 0.4 + 0.2 + 0.6 = 1.2 there are two drops, each placed
		// exactly at one of the controller's spawnPoints.
		Player.Run(0.4f);
		Assert.Empty(Launch.Drops());
		Player.Run(0.2f);
		Player.Run(0.6f);
		var drops = Launch.Drops();
		Assert.Equal(2, drops.Count);
		Assert.All(drops, d => Assert.Contains(d.transform.position, c.spawnPoints.Select(p => p.position)));
		// At 1.2 + 3.8 = 5 the timer text reads 25 and eight drops are alive.
		Player.Run(3.8f);
		Assert.Equal("TIME LEFT:\n25", c.timerText.text);
		Assert.Equal(8, Launch.Drops().Count);

		// At 5 + 26.2 = 31.2 the round is over, the drops are gone and the timer shows 0. The end
		// screen is then checked after 1 and after 2 more seconds.
		Player.Run(26.2f);
		Assert.True(StartClassicGameController.gameOver);
		Assert.Empty(Launch.Drops());
		Assert.Equal("TIME LEFT:\n0", c.timerText.text);
		Player.Run(1);
		Assert.True(c.gratzText.activeSelf);
		Assert.False(Playing);
		Player.Run(2);
		Assert.False(c.gratzText.activeSelf);
		Assert.False(c.bonusText.activeSelf);
		Assert.False(c.timerText.enabled);
		Assert.True(c.gameOverText.activeSelf && c.homeButton.activeSelf && c.restartButton.activeSelf);
	}

	[Fact]
	public void Classic_boss_phase_runs_at_a_thousand_points() {
		Launch.Round(Launch.Classic);
		var c = Player.Find<StartClassicGameController>();
		// With the static score already at 1000 when time runs out, the round goes to the bonus
		// phase instead of game over. The bonus text shows at 32.2, the boss shows 3 seconds later
		// and is gone after 10 more. The game-over text and restart button appear only 3 seconds
		// after that.
		Score.score = 1000;
		Player.Run(32.2f);
		Assert.True(c.bonusText.activeSelf);
		Assert.False(StartClassicGameController.gameOver);
		Player.Run(3);
		Assert.False(c.bonusText.activeSelf);
		Assert.True(c.bossChicken.activeSelf);
		Player.Run(10);
		Assert.False(c.bossChicken.activeSelf);
		Assert.False(c.gameOverText.activeSelf);
		Player.Run(3);
		Assert.True(c.gameOverText.activeSelf && c.restartButton.activeSelf);
	}

	[Fact]
	public void Start_buttons_start_rounds_through_the_game_controller() {
		// Starts a round from the start button, then plays a classic round through StartGame, then
		// a challenge round, checking Restart each time.
		Launch.Boot(Launch.Game);
		Player.Find<StartButton>().OnTouchDown();
		Player.Run(0.6f);
		Assert.True(GameController.ClassicMode);
		Assert.Single(Launch.Drops());

		Launch.Boot(Launch.Game);
		var g = Player.Find<GameController>();
		Player.Find<StartGame>().ClassicMode();
		Player.Run(34);
		Assert.True(g.gameOverText.activeSelf);
		Assert.False(g.timerText.enabled);
		// Restart turns the disabled timer text back on at once, with no step in between.
		Player.Find<Restart>().OnTouchDown();
		Assert.True(g.timerText.enabled);

		Launch.Boot(Launch.Game);
		g = Player.Find<GameController>();
		Player.Find<StartGame>().ChallenegeMode();
		Assert.True(GameController.ChallengeMode);
		Assert.Single(Launch.Drops());
		// The miss sets the static gameOver flag at once, but the game-over text only shows after
		// a further 0.8.
		Miss(Scenes.egg);
		Assert.True(StartChallengeGameController.gameOver);
		Player.Run(0.8f);
		Assert.True(g.gameOverText.activeSelf);
		Player.Find<Restart>().OnTouchDown();
		Player.Run(1);
		Assert.False(StartChallengeGameController.gameOver);
		// One second after Restart the challenge loop is spawning again: two drops.
		Assert.Equal(2, Launch.Drops().Count);
	}

	[Fact]
	public void Challenge_round_runs_until_an_egg_is_missed() {
		Launch.Round(Launch.Challenge);
		var c = Player.Find<StartChallengeGameController>();
		Assert.Single(Launch.Drops());
		// One drop exists at load, and three after 1.6.
		Player.Run(1.6f);
		Assert.Equal(3, Launch.Drops().Count);
		Assert.False(c.highscoreText.enabled);
		Miss(Scenes.egg);
		Assert.True(StartChallengeGameController.gameOver);
		// One step after the miss, every live drop has been removed.
		Player.Run(Player.step);
		Assert.Empty(Launch.Drops());
		// the loop sees gameOver when it wakes for the next spawn
		Player.Run(0.8f);
		Assert.True(c.gameOverText.activeSelf);
		Assert.False(c.pauseButton.activeSelf);
		// The audio is playing when the game-over text appears and has stopped one second later.
		Assert.True(Playing);
		Player.Run(1);
		Assert.False(Playing);
		Assert.True(c.scoreText.enabled);
		// The score and level texts give way to the high-score and highest-level texts 1.5 seconds
		// after the game-over text.
		Player.Run(0.5f);
		Assert.False(c.scoreText.enabled || c.levelText.enabled);
		Assert.True(c.highscoreText.enabled && c.highestlevelText.enabled);
		Assert.True(c.homeButton.activeSelf && c.restartButton.activeSelf);
	}

	[Fact]
	public void Challenge_ends_only_on_a_missed_rooster_or_egg() {
		Launch.Boot(Launch.Challenge);
		// Missing a chicken leaves the round running, while missing a rooster ends it.
		Miss(Scenes.chicken);
		Assert.False(StartChallengeGameController.gameOver);
		Miss(Scenes.rooster);
		Assert.True(StartChallengeGameController.gameOver);

		// CheckTag on a fresh instance gives the same outcome per prefab as a miss. Each pass
		// boots the scene again so the earlier gameOver does not carry over.
		foreach (var (prefab, ends) in new[] { (Scenes.chicken, false), (Scenes.egg, true), (Scenes.rooster, true) }) {
			Launch.Boot(Launch.Challenge);
			UnityEngine.Object.Instantiate(prefab, default, Quaternion.identity).GetComponent<CheckTags>().CheckTag();
			Assert.Equal(ends, StartChallengeGameController.gameOver);
		}
	}

	[Fact]
	public void Challenge_points_and_level_ups() {
		Launch.Boot(Launch.Challenge);
		var s = Player.Find<ScoreLevelManager>();
		// Pairs each scoring method with the value field it must add, so the loop checks that the
		// score changes by exactly that amount.
		var points = new (Action add, int value)[] { (s.AddPoint, s.eggValue), (s.ExtraPoint, s.roosterValue), (s.BonusPoint, s.cookedEggValue),
			(s.SubBonusPoint, s.burntEggValue), (s.MegaPoint, s.cookedChickenValue), (s.SubMegaPoint, s.burntChickenValue) };
		foreach (var (add, value) in points) {
			var before = ScoreLevelManager.score;
			add();
			Assert.Equal(before + value, ScoreLevelManager.score);
		}
		while (ScoreLevelManager.score < 100) s.AddPoint();
		Assert.Equal(2, ScoreLevelManager.curlevel);
		Assert.Equal(250, ScoreLevelManager.scoreToNextLevel);
		Assert.Equal("LEVEL:\n2", s.levelText.text);
		Assert.Equal(1.9f, s.egg.drag, 3);
		Assert.Equal(1.9f, s.rooster.drag, 3);
		Assert.True(s.levelUp.activeSelf);
		Player.Run(1.1f);
		Assert.False(s.levelUp.activeSelf);
		while (ScoreLevelManager.score < 250) s.AddPoint();
		Assert.Equal(3, ScoreLevelManager.curlevel);
		Assert.Equal(450, ScoreLevelManager.scoreToNextLevel);
	}

	[Fact]
	public void Best_score_and_level_are_saved_only_when_beaten_and_reported_while_signed_in() {
		Launch.Boot(Launch.Menu);
		// The stored best of 500 points and level 9 must survive a run that only reaches about 100
		// points and level 2.
		PlayerPrefs.SetInt("challengehighscore", 500);
		PlayerPrefs.SetInt("challengehighlevel", 9);
		PlayerPrefs.SetInt("highlevel", 5);
		Launch.Load(Launch.Challenge);
		var s = Player.Find<ScoreLevelManager>();
		while (ScoreLevelManager.score < 100) s.AddPoint();
		Assert.Equal(500, PlayerPrefs.GetInt("challengehighscore"));
		Assert.Equal(9, PlayerPrefs.GetInt("challengehighlevel"));
		Assert.Equal("HIGH SCORE:\n500", s.highscoreText.text);
		// While the current score is below the stored best, the leaderboard holds 500.
		Assert.Equal(500, Launch.PlayGames.scores["YOUR_LEADERBOARD_ID"]);
		while (ScoreLevelManager.score <= 500) s.AddPoint();
		Assert.Equal(ScoreLevelManager.score, PlayerPrefs.GetInt("challengehighscore"));
		Assert.Equal(ScoreLevelManager.score, Launch.PlayGames.scores["YOUR_LEADERBOARD_ID"]);
		// After LogOut the next point is not reported, so the leaderboard stays one eggValue
		// behind the score.
		Player.Find<GooglePlayServices>().LogOut();
		s.AddPoint();
		Assert.Equal(ScoreLevelManager.score - s.eggValue, Launch.PlayGames.scores["YOUR_LEADERBOARD_ID"]);

		// In timed mode, reaching level 2 leaves the stored highlevel of 5 unchanged.
		Launch.Load(Launch.Timed);
		var l = Player.Find<Level>();
		l.AddEgg();
		l.AddRooster();
		Assert.Equal(2, Level.curlevel);
		Assert.Equal(5, PlayerPrefs.GetInt("highlevel"));
		Assert.Equal("HIGHEST LEVEL:\n5", l.highlevelText.text);
	}

	[Fact]
	public void Timed_round_spawns_until_time_is_out() {
		Launch.Round(Launch.Timed);
		var t = Player.Find<TimedModeGameController>();
		Assert.Single(Launch.Drops());
		Assert.True(t.objectivePanel.activeSelf);
		// One drop exists at load and two after 0.8. The gameOver flag is set by 30.5, and one
		// step later the drops are gone.
		Player.Run(0.8f);
		Assert.Equal(2, Launch.Drops().Count);
		Player.Run(29.7f);
		Assert.True(TimedModeGameController.gameOver);
		Player.Run(Player.step);
		Assert.Empty(Launch.Drops());
		// The game-over text appears 1.2 after that step. At 1.5 more the audio has stopped and
		// the objective panel has been hidden.
		Player.Run(1.2f);
		Assert.True(t.gameOverText.activeSelf);
		Assert.False(t.timerText.enabled || t.pauseButton.activeSelf);
		Player.Run(1.5f);
		Assert.False(Playing);
		Assert.True(t.highestlevelText.enabled && t.homeButton.activeSelf && t.restartButton.activeSelf);
		Assert.False(t.objectivePanel.activeSelf);
	}

	[Fact]
	public void Timed_objectives_level_up_with_bonus_time() {
		Launch.Boot(Launch.Timed);
		var l = Player.Find<Level>();
		var t = Player.Find<TimedModeGameController>();
		// The second egg does not raise the count past the objective: it stays at 1 / 1.
		l.AddEgg();
		l.AddEgg();
		Assert.Equal(1, Level.numEgg);
		Assert.Equal("       Egg: 1 / 1", l.eggText.text);
		var before = t.timeLeft;
		// Completing the objectives adds 6 seconds and shows "+6". Both counts reset to zero and
		// the rooster objective becomes 2. Level 2 is saved and reported.
		l.AddRooster();
		Assert.Equal(2, Level.curlevel);
		Assert.Equal(before + 6, t.timeLeft);
		Assert.Equal("+6", l.timerTextDisplay.text);
		Assert.True(l.timerTextDisplay.enabled && l.levelUp.activeSelf);
		Assert.Equal((0, 0), (Level.numEgg, Level.numRooster));
		Assert.Equal("       Rooster: 0 / 2", l.roosterText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("highlevel"));
		Assert.Equal(2, Launch.PlayGames.scores["LEADERBOARD_ID"]);
		Player.Run(1.1f);
		Assert.False(l.timerTextDisplay.enabled || l.levelUp.activeSelf);

		// DisplaySubTime shows "-10" and hides it again within 1.1.
		l.DisplaySubTime();
		Assert.Equal("-10", l.subTime.text);
		Assert.True(l.subTime.enabled);
		Player.Run(1.1f);
		Assert.False(l.subTime.enabled);

		// a reload starts the objectives again from zero
		l.AddEgg();
		// After the reload, the egg added just before it no longer counts.
		Player.Find<InGameRestart>().OnTouchDown();
		Player.Run(2 * Player.step);
		Assert.Equal("       Egg: 0 / 1", Player.Find<Level>().eggText.text);
	}

	[Fact]
	public void Taps_destroy_drops_except_while_paused() {
		Launch.Round(Launch.Classic);
		var c = Player.Find<StartClassicGameController>();
		var p = Player.Find<PauseManager>();
		Player.Run(0.6f);
		// A tap on a drop removes it within one step.
		Scenes.Tap(Launch.Drops().Single());
		Player.Run(Player.step);
		Assert.Empty(Launch.Drops());
		Player.Run(0.6f);
		// While paused, a tap leaves the drop alive and timeLeft stays unchanged for one second.
		p.Pause();
		Assert.True(p.playButton.activeSelf && p.canvas.enabled);
		Assert.False(p.pauseButton.activeSelf);
		var time = c.timeLeft;
		Scenes.Tap(Launch.Drops().Single());
		Player.Run(1);
		Assert.Single(Launch.Drops());
		Assert.Equal(time, c.timeLeft);
		p.UnPause();
		Assert.False(p.playButton.activeSelf || p.canvas.enabled);
		Assert.True(p.pauseButton.activeSelf);
		// After UnPause the tap works again and the timer moves on. The single drop counted after
		// 0.6 has spawned since the tap.
		Scenes.Tap(Launch.Drops().Single());
		Player.Run(0.6f);
		Assert.Single(Launch.Drops());
		Assert.True(c.timeLeft < time);

		// Setting the challenge and timed flags leaves the classic drop alone; only the classic
		// flag clears it.
		StartChallengeGameController.gameOver = TimedModeGameController.gameOver = true;
		Player.Run(Player.step);
		Assert.Single(Launch.Drops());
		StartClassicGameController.gameOver = true;
		Player.Run(Player.step);
		Assert.Empty(Launch.Drops());
	}

	[Fact]
	public void Restart_resets_the_mode_in_play() {
		Launch.Round(Launch.Classic);
		Player.Run(34);
		// Restart after a finished round zeroes the score, clears gameOver and restarts the timer
		// above 29. The new round reaches the restart button again.
		Score.score = 50;
		Player.Find<GameManager>().Restart();
		Player.Run(2 * Player.step);
		var c = Player.Find<StartClassicGameController>();
		Assert.Equal(0, Score.score);
		Assert.False(StartClassicGameController.gameOver);
		Assert.True(c.timeLeft > 29);
		Player.Run(34);
		Assert.True(c.restartButton.activeSelf);

		Launch.Boot(Launch.Challenge);
		while (ScoreLevelManager.curlevel < 2) Player.Find<ScoreLevelManager>().AddPoint();
		Miss(Scenes.egg);
		Player.Find<GameManager>().Restart();
		Assert.Equal((0, 1, 100), (ScoreLevelManager.score, ScoreLevelManager.curlevel, ScoreLevelManager.scoreToNextLevel));
		Player.Run(1);
		Assert.False(StartChallengeGameController.gameOver);
		Assert.Equal(2, Launch.Drops().Count);

		Launch.Boot(Launch.Timed);
		var l = Player.Find<Level>();
		// A timed Restart resets the level to 1 and both counts to 0. One step later timeLeft is
		// back at 30.
		l.AddEgg();
		l.AddRooster();
		l.AddEgg();
		Player.Find<GameManager>().Restart();
		Assert.Equal((1, 0, 0), (Level.curlevel, Level.numEgg, Level.numRooster));
		Player.Run(Player.step);
		Assert.Equal(30, Player.Find<TimedModeGameController>().timeLeft, 0);
	}

	[Fact]
	public void Restart_level_unpauses_and_in_game_restart_reloads() {
		Launch.Round(Launch.Classic);
		Player.Run(1);
		Player.Find<PauseManager>().Pause();
		Score.score = 50;
		// RestartLevel called while paused restores timeScale to 1, clears pauseCheck and zeroes
		// the score. Calling it again while unpaused keeps the same values.
		Player.Find<GameManager>().RestartLevel();
		Player.Run(2 * Player.step);
		Assert.Equal(1, Time.timeScale);
		Assert.False(DestroyOnTouch.pauseCheck);
		Assert.Equal(0, Score.score);
		Player.Find<GameManager>().RestartLevel();
		Player.Run(Player.step);
		Assert.Equal(1, Time.timeScale);
		Assert.False(DestroyOnTouch.pauseCheck);

		var before = Player.Find<StartClassicGameController>();
		// InGameRestart reloads the Classic scene with a new controller instance.
		Player.Find<InGameRestart>().OnTouchDown();
		Player.Run(Player.step);
		Assert.Equal(Launch.Classic, Application.loadedLevel);
		Assert.NotSame(before, Player.Find<StartClassicGameController>());
	}

	[Fact]
	public void A_challenge_after_going_home_or_restarting_runs_again() {
		Launch.Round(Launch.Challenge);
		Miss(Scenes.egg);
		// Going home after a lost challenge restores timeScale to 1. A later challenge load starts
		// with gameOver cleared and spawns again.
		Player.Find<GameManager>().LoadHomeScene("Menu");
		Player.Run(Player.step);
		Assert.Equal(1, Time.timeScale);
		Launch.Load(Launch.Challenge);
		Player.Run(1);
		Assert.False(StartChallengeGameController.gameOver);
		Assert.Equal(2, Launch.Drops().Count);

		// A lost challenge restarted through InGameRestart also starts with gameOver cleared and
		// spawns again.
		Miss(Scenes.egg);
		Player.Find<InGameRestart>().OnTouchDown();
		Player.Run(1);
		Assert.False(StartChallengeGameController.gameOver);
		Assert.Equal(2, Launch.Drops().Count);
	}
}
