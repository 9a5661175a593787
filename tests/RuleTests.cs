/*
 * Each test loads a scene from a clean state through Play, often forcing the enemy's hand with its
 * counts. It then checks Game_Main's statics or a spoken line once the round has been judged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests {

	/// <summary>
	/// Hands are 0 Gu, 1 Choki, 2 Pa. A draw ends at phase 0, a win at 4 and a loss at 6; for
	/// example, Gu against Choki gives 4.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 0)]
	[InlineData(0, 1, 4)]
	[InlineData(0, 2, 6)]
	[InlineData(1, 0, 6)]
	[InlineData(1, 1, 0)]
	[InlineData(1, 2, 4)]
	[InlineData(2, 0, 4)]
	[InlineData(2, 1, 6)]
	[InlineData(2, 2, 0)]
	public void EachPairOfHandsIsJudged (int my, int enemy, int phase) {
		Play.Round(my, enemy);
		Assert.Equal(phase, Game_Main.gamef);
	}

	[Fact]
	public void EnemyPlaysAHandHoldingTheMostCountsAndCountsTheHandThatBeatsThePlayers () {
		Play.Load("game");
		Play.ToInput();
		HashSet<int> played = new HashSet<int>();
		for(int seed = 0; seed < 10; seed++){
			Game_Main.gamef = 1;
			Game_Main.gamec = 0;
			Game_Main.myhand = 1;
			// With counts {3, 0, 3} and the player on Choki, the ten seeds must play Gu and Pa,
			// both and nothing else. Each time, Gu, which beats Choki, gains one to make {4, 0,
			// 3}.
			new[] {3, 0, 3}.CopyTo(Game_Main.enrate, 0);
			Random.InitState(seed);
			Play.Do("wait 1");
			played.Add(Game_Main.enhand);
			Assert.Equal(new[] {4, 0, 3}, Game_Main.enrate);
		}
		Assert.Equal(new HashSet<int> {0, 2}, played);
	}

	[Theory]
	[InlineData(0, "あいこだ!")]
	[InlineData(6, "あいこばかりで疲れる…")]
	public void DrawLineFollowsTheDrawCountUpToItsLast (int drawc, string line) {
		Play.Round(1, 1, 0, drawc);
		Assert.Contains("Fukidashi_Text says: " + line, Play.Until(line));
		Assert.Equal(drawc + 1, Game_Main.drawc);
	}

	[Theory]
	[InlineData(7, "足マンが出るが、見たか?")]
	[InlineData(12, "また会おう、ラッキーガイ!")]
	public void LossLineFollowsHalfTheScoreUpToItsLast (int score, string line) {
		Assert.Contains("Fukidashi_Text says: " + line, Play.Round(0, 2, score));
	}

	[Fact]
	public void WinLabelIsPluralFromTwo () {
		// Score 1 plus this win makes 2, padded to two places and labelled WINS.
		Play.Round(2, 0, 1);
		Assert.Contains("CharParent_WinCount spells: \" 2 WINS\"", Play.Until("WIN!!"));
	}

	[Fact]
	public void ClickOnNothingOrOnAHiddenButtonPicksNoHand () {
		Play.Load("game");
		Play.ToInput();
		// backg at 0, 0 is at least 1.6 from every button's centre, beyond the 0.5 half-size, and
		// OverlapPoint skips the hidden continue button, so neither click picks a hand.
		Play.Do("click backg", "click button_continue");
		Assert.Equal(1, Game_Main.gamef);
		Assert.Equal(1, Game_Main.gamec);
		Play.Do("click button_Pa", "wait 1");
		Assert.Equal(2, Game_Main.myhand);
	}

	[Fact]
	public void EmptyRankingShowsNothingAndAClickStillReturnsToTitle () {
		// With no file there are no records, so the text stays empty and Screen prints no says
		// line.
		Play.Ranking(null);
		Play.Load("ranking");
		Assert.DoesNotContain("Game_Ranking says", Play.Do("wait 47"));
		Assert.Equal(string.Empty, GameObject.Find("Game_Ranking").GetComponent<UnityEngine.UI.Text>().text);
		Play.Do("click Game_Ranking", "wait 46");
		Assert.Equal("title", Engine.scene);
	}
}
