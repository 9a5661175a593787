using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's typed commands; the engine and the scripts' statics are shared, so tests run
/// one at a time.
/// </summary>
static class Play {

	// What the stand-in speaker printed.
	public static StringWriter sounds = new StringWriter();

	public static string Do (params string[] commands) {
		Console.SetOut(sounds = new StringWriter());
		foreach(string c in commands) Program.Command(c);
		return Program.Screen();
	}

	// A scene from a clean start, whatever an earlier test left.
	public static string Load (string scene) {
		Engine.objects.Clear();
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		return Do("load " + scene);
	}

	// Frame by frame until done, then the screen.
	public static string Until (Func<bool> done) {
		for(int i = 0; i < 2000 && !done(); i++) Program.Command("wait 1");
		Assert.True(done());
		return Program.Screen();
	}

	public static string Until (string shown) {
		return Until(() => Program.Screen().Contains(shown));
	}

	// Into the game scene's input phase, with the enemy's counts set; seeded so that the rival
	// stays away whichever hand the counts force.
	public static void ToInput (params int[] enrate) {
		Until(() => Game_Main.gamef == 1 && Game_Main.gamec == 1);
		enrate.CopyTo(Game_Main.enrate, 0);
		UnityEngine.Random.InitState(1);
	}

	// One round of the game from its start: hands 0 Gu, 1 Choki, 2 Pa; the enemy's counts force its
	// hand. The screen one frame after the reveal is judged.
	public static string Round (int my, int enemy, int score = 0, int drawc = 0) {
		Load("game");
		int[] enrate = new int[3];
		enrate[enemy] = 5;
		ToInput(enrate);
		Game_Main.score = score;
		Game_Main.drawc = drawc;
		Do("key " + new[] {"Gu", "Choki", "Pa"}[my]);
		Until(() => Game_Main.gamef != 1 && Game_Main.gamef != 2);
		return Do("wait 1");
	}

	// The records of the ranking server's file; null for no file.
	public static void Ranking (string records) {
		string path = Path.Combine(Path.GetTempPath(), "janken-ranking-test.txt");
		File.Delete(path);
		if(records != null) File.WriteAllText(path, records);
		Environment.SetEnvironmentVariable("RANKING_FILE", path);
	}
}
