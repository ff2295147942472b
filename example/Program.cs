// The start: plays Unity's part for one session, from the splash to quit, tapping as a player would, and
// prints what the game shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Player.Start();
Player.Run(2);
Player.Find<MainMenu>().StartGame();

Player.Find<GameManager>().LoadStartClassicScene("Classic");
Play(() => Player.Find<StartClassicGameController>().restartButton.activeSelf, 60, "Egg", "Rooster", "Chicken");
var classic = Player.Find<StartClassicGameController>();
Show("classic", classic.timerText, classic.scoreText);
Home();

Player.Find<GameManager>().LoadStartChallengeScene("Challenge");
Play(() => false, 20, "Egg", "Rooster");
Play(() => Player.Objects.Any(o => o.tag == "Egg"), 10);
Player.Find<DestroyOnContact>().gameObject.SendMessage("OnTriggerEnter", Player.Objects.First(o => o.tag == "Egg").GetComponent<Collider>());
var challenge = Player.Find<StartChallengeGameController>();
Play(() => challenge.restartButton.activeSelf, 10);
Show("challenge", challenge.scoreText, challenge.levelText, challenge.highscoreText, challenge.highestlevelText);
Home();

Player.Find<NavigationManager>().SwitchLevel("Timed");
Play(() => Player.Find<TimedModeGameController>().restartButton.activeSelf, 600, "Egg", "Rooster");
var timed = Player.Find<TimedModeGameController>();
Show("timed", timed.timerText, timed.levelText, timed.highestlevelText);
Home();

Player.Find<YesNoMenu>().OnTouchDown();
Player.Find<Quit>().OnTouchDown();
Console.WriteLine("quit: " + !Player.running);

// runs frames, tapping what drops of the given tags every 0.3 s, until over or for at most the given seconds
static void Play(Func<bool> over, float most, params string[] tags) {
	Player.Run(0.1f);
	for (float t = 0; t < most && !over(); t += 0.3f) {
		Player.Run(0.3f);
		foreach (var o in Player.Objects.Where(o => tags.Contains(o.tag))) Scenes.Tap(o);
	}
}

static void Home() {
	Player.Find<GameManager>().LoadHomeScene("Menu");
	Player.Run(0.1f);
}

static void Show(string round, params Text[] texts) {
	Console.WriteLine(round + " round over: " + string.Join(" | ", texts.Select(t => t.text?.Replace("\n", " "))));
}
