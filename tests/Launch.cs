// Starts the game as a fresh run would: the statics of the game and of the stand-ins as at launch, the
// build's scenes from the example, and one frame so that the scene's Start methods have run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Launch {
	public const int Menu = 1, Classic = 2, Help = 3, Challenge = 4, Timed = 5, Chicken = 6, Credits = 7, Eggs = 8, Game = 9;
	static Dictionary<FieldInfo, object> initial;

	public static void Boot(int scene, bool keepSaved = false) {
		initial ??= new[] { typeof(GameManager), typeof(Player), typeof(Scenes) }
			.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var (field, value) in initial) field.SetValue(null, value);
		if (!keepSaved) File.Delete(PlayerPrefs.file);
		Scenes.Register();
		Player.Start(scene);
		Player.Run(Player.step);
	}

	// a round as the player reaches it: sound turned on in the menu, then the round's scene
	public static void Round(int scene) {
		Boot(Menu);
		Player.Find<AudioManager>().TurnOn();
		Load(scene);
	}

	public static void Load(int scene) {
		Application.LoadLevel(scene);
		Player.Run(2 * Player.step);
	}

	public static List<GameObject> Drops() => Player.Objects.Where(o => o.tag != "Untagged").ToList();
	public static GooglePlayGames.PlayGamesPlatform PlayGames => GooglePlayGames.PlayGamesPlatform.Instance;

	public static string Log(Action act) {
		var output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); } finally { Console.SetOut(output); }
		return log.ToString();
	}
}
