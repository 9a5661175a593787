/*
 * Each test plays one job of the game through Program's typed commands, by way of Play, starting
 * from a clean scene. It then checks the printed screen, the sounds printed during the last Do, or
 * the scripts' statics after exact numbers of frames. A load spends two frames before the first
 * wait, and each "wait N" adds N. Play.ToInput's seed and enemy counts force the enemy's hand
 * where a result must be known.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the start as a user would.
/// </summary>
public class JobTests {

	/// <summary>
	/// Counting the scene's own frames, the first comes in the load, then 198, 1, 39 and 1 more
	/// make 240. The fade is clear at 199, the fade-out is requested by 200, and the screen is
	/// black again by 239.
	/// </summary>
	[Fact]
	public void LogoFetchesTheRankingFadesInAndOutThenLoadsTitleAt240 () {
		Play.Ranking("AMY,7\n");
		Play.Load("logo");
		Assert.True(FadeChange.isFadeIn);
		Assert.Equal("1. AMY 7\n", GameObject.Find("QuickRanking").GetComponent<QuickRanking>().GetRankingByText());
		Assert.Contains("Fade: fade color 0 0 0 0\n", Play.Do("wait 198"));
		Play.Do("wait 1");
		Assert.True(FadeChange.isFadeOut);
		Assert.Contains("Fade: fade color 0 0 0 1\n", Play.Do("wait 39"));
		Assert.Equal("== title\n", Play.Do("wait 1").Split("buttons")[0]);
	}

	[Fact]
	public void RoundCountsDownThenAWinScoresAndALossGoesToSubmit () {
		Play.Load("game");
		Assert.Contains("Fukidashi_Text says: それではいくぞ!", Play.Until(() => !FadeChange.isFadeIn && Game_Main.gamec < 300));
		Play.Until("\"JAN!\"");
		Play.Until("\"KEN!\"");
		Assert.Contains("sound: se_10", Play.sounds.ToString());
		Assert.Contains("sound: se_11", Play.sounds.ToString());
		// A count of 5 on Choki alone forces the enemy's Choki, so the Gu played below wins.
		Play.ToInput(0, 5, 0);
		Assert.Contains("buttons: button_Gu button_Choki button_Pa\n", Program.Screen());
		string reveal = Play.Do("key Gu", "wait 2");
		Assert.Contains("CharParent_YourNC spells: \"YOUR\"", reveal);
		Assert.Contains("CharParent_TemanNC spells: \"TEMAN\"", reveal);
		Assert.Contains("YourHand: hand_gu\nTemanHand: hand_choki\n", reveal);
		Assert.Contains("CharParent_WinCount spells: \" 1 WIN \"", Play.Until("\"WIN!!\""));
		Assert.Contains("Fukidashi_Text says: なかなかやるなぁ!", Play.Until("なかなかやるなぁ!"));
		// Now only Pa is counted, so the clicked Gu loses and the round ends in submit.
		Play.ToInput(0, 0, 5);
		Play.Do("click button_Gu");
		Assert.Contains("Fukidashi_Text says: 次は頑張ってくれ!", Play.Until("\"LOSE!\""));
		Play.Until(() => Engine.scene == "submit");
	}

	[Fact]
	public void RivalBargesInThenANewEnemyHandIsRevealedAndJudged () {
		Play.Load("game");
		Play.ToInput();
		// Seed 11 replaces the seed 1 that ToInput sets to keep the rival away. With it, play
		// reaches gamef 3 and the rival's sprites follow.
		Random.InitState(11);
		Play.Do("key Pa");
		Play.Until(() => Game_Main.gamef == 3);
		Assert.Contains("Teman_Body: teman_fall", Play.Until("teman_fall"));
		Assert.Contains("Teman_Foot: foot", Play.Until("Ashiman_Body: ashiman_run"));
		Assert.Contains("PWait_Text: pwait_text", Play.Until("PWait_Fade: pwait_fade"));
		// Waits for TemanHand to appear or vanish, whichever state it starts in, then for gamef 2.
		// A frame later the shown sprite must match enhand.
		bool shown = Program.Screen().Contains("TemanHand");
		Play.Until(() => Program.Screen().Contains("TemanHand") != shown);
		Play.Until(() => Game_Main.gamef == 2);
		Assert.Contains("TemanHand: " + new[] {"hand_gu", "hand_choki", "hand_pa"}[Game_Main.enhand], Play.Do("wait 1"));
		Assert.DoesNotContain("PWait", Program.Screen());
		Play.Until(() => Game_Main.gamef != 2);
	}

	// Ten wins: the score stands at 9 when Gu beats the enemy's Choki.
	static string ToClear () {
		Play.Round(0, 1, 9);
		return Play.Until(() => Game_Main.gamef == 5 && Game_Main.gamec == 0);
	}

	[Fact]
	public void TenWinsClearThenContinueKeepsTheScoreAndReturnsFaster () {
		// Continue keeps the ten wins, so one more won round makes 11. After phases 4 and 0,
		// "JAN!" shows within two frames.
		string clear = ToClear();
		Assert.Contains("CharParent_WinCount spells: \"10 WINS\"", clear);
		Assert.Contains("Teman_Body: teman_clear", clear);
		Assert.Contains("Fukidashi_Text says: 10連勝だ!おめでとう!", clear);
		Assert.Contains("buttons: button_continue button_end\n", clear);
		Assert.Contains("sound: bgm_00 (loop) at 0.5", Play.sounds.ToString());
		Play.Do("click button_continue");
		Assert.Contains("Fukidashi_Text says: 続けるようだな、いくぞ!", Play.Until("続けるようだな"));
		Play.ToInput(0, 5, 0);
		Play.Do("key Gu");
		Play.Until(() => Game_Main.gamef == 4);
		Play.Until(() => Game_Main.gamef == 0);
		Assert.Contains("\"JAN!\"", Play.Do("wait 2"));
		Assert.Equal(11, Game_Main.score);
	}

	[Fact]
	public void TenWinsClearThenEndFadesToSubmit () {
		ToClear();
		// In the click's frame and 45 more, the fade turns black with no loss line on the way, and
		// the next frame loads submit.
		string faded = Play.Do("click button_end", "wait 45");
		Assert.DoesNotContain("LOSE!", faded);
		Assert.Contains("Fade: fade color 0 0 0 1\n", faded);
		Play.Do("wait 1");
		Assert.Equal("submit", Engine.scene);
	}

	[Fact]
	public void RankingShowsTheBestTenOnceFetchedAndAClickReturnsToTitle () {
		// Twelve records, P1 to P12, score 1 to 12. Sorted high to low and cut to ten, P12 down to
		// P3 remain, and P2 and P1 drop out.
		Play.Ranking(string.Concat(Enumerable.Range(1, 12).Select(i => "P" + i + "," + i + "\n")));
		Play.Load("ranking");
		// Game_Ranking has no collider, but a click command finds any object by name.
		Assert.Contains("CharParent_SimpleMNC spells: \"SCORE RANKING\"", Play.Do("click Game_Ranking", "wait 43"));
		Assert.DoesNotContain("Game_Ranking says", Program.Screen());
		string shown = Play.Do("wait 2", "click Game_Ranking");
		Assert.Contains("Game_Ranking says: 1. P12 12\n  2. P11 11\n", shown);
		Assert.Contains("10. P3 3\n", shown);
		Assert.DoesNotContain("P2 2", shown);
		Play.Do("wait 45");
		Assert.Equal("ranking", Engine.scene);
		Play.Do("wait 1");
		Assert.Equal("title", Engine.scene);
	}

	[Fact]
	public void ManualShowsItsTitleShakesAndAClickReturnsToTitle () {
		Play.Load("manual");
		string manual = Play.Do("wait 15");
		Assert.Contains("CharParent_SimpleMNC spells: \"SIMPLE MANUAL\"", manual);
		Assert.Contains("camera at 0.16 -0.16", manual);
		// Build makes a QuickRanking only in the logo and ranking scenes.
		Assert.Null(GameObject.Find("QuickRanking"));
		Play.Do("click CharParent_SimpleMNC", "wait 46");
		Assert.Equal("title", Engine.scene);
	}

	[Fact]
	public void SoundTestTogglesBgmWrapsSeAndOkBlinksThenReturnsToTitle () {
		Play.Load("soundtest");
		Play.Do("wait 20");
		// With thirteen SE clips, SPrev from 00 wraps to 12 and SNext from 12 wraps back to 00.
		Assert.Contains("CharParent_SETrack spells: \"12\"", Play.Do("click button_SPrev", "click button_SPlay"));
		Assert.Contains("sound: se_12 at 0.75", Play.sounds.ToString());
		Assert.Contains("CharParent_SETrack spells: \"00\"", Play.Do("click button_SNext"));
		// BGM track 01 plays bgm_00, and going back to track 00 stops it.
		Assert.Contains("CharParent_BGMTrack spells: \"01\"", Play.Do("click button_BNext", "click button_BPlay"));
		Assert.Contains("sound: bgm_00 (loop) at 0.5", Play.sounds.ToString());
		Assert.Contains("CharParent_BGMTrack spells: \"00\"", Play.Do("click button_BPrev", "click button_BPlay"));
		Assert.Contains("sound: bgm_00 stopped", Play.sounds.ToString());
		Assert.Contains("button_OK color 0.5 0.5 0.5 1", Play.Do("click button_OK", "wait 1"));
		Play.Do("wait 104");
		Assert.Equal("title", Engine.scene);
	}
}
