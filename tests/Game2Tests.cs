/*
 * xUnit tests for Game2_Difference, which the map's Open_Game3 opens. Differences are found by
 * tapping objects named level_index (A1_n on the 90-second first level, 21_n on the 60-second
 * second level). The tests check the score, clicks, clock, win and loss, mystery boxes, retry and
 * pause.
 */
using UnityEngine;
using Xunit;

public class Game2Tests
{
	/// <summary>
	/// This counts the effect shown for found differences, which the mystery-box test also reads.
	/// </summary>
	static int Emitted { get { return Play.Find("FX_Found1").particleEmitter.emitted; } }

	/// <summary>
	/// Each "tap NAME" has two words, so it taps the object's tk2dButton.
	/// </summary>
	static void Find(string level, int count)
	{
		for (int i = 1; i <= count; i++) Play.Do("tap " + level + "_" + i);
	}

	[Fact]
	public void LevelOneCountsEachDifferenceOnceAndTheClicks()
	{
		Play.Start();
		Play.Open("Open_Game3");
		Assert.Equal("Game2_Difference", Play.Level);
		Play.Do("wait 0.3");
		Assert.Equal("Elephant", Play.Find("_SoundManager").audio.lastPlayed.name);

		// A1_4 tapped twice must count once. Of the two mouse presses, only one is counted as a
		// click.
		Play.Do("tap Camera CloseInstr", "wait 1", "tap A1_4", "tap A1_4");
		Play.Do("mouse 700 300 down", "mouse 700 300 up", "mouse 100 300 down", "mouse 100 300 up", "wait 0.5");
		Assert.True(Play.Shown("A1_4"));
		Assert.Equal("1", Play.Text("Diff1"));
		Assert.Equal("150", Play.Text("Score"));
		Assert.Equal("1", Play.Text("Clicks"));
		Assert.Equal("89", Play.Text("Time"));

		Find("A1", 10);
		Play.Do("wait 1.5");
		Assert.Equal(0, Play.At("L1_Win").y);
		// Ten finds, one click and the finish should total 2495.
		Assert.Equal((1500 + 1000 - 5).ToString(), Play.Text("Score"));
		Play.NoErrors();
	}

	[Fact]
	public void LevelTwoWonUnlocksLevelFourAndKeepsTheBest()
	{
		Play.Start();
		Play.Open("Open_Game3");
		GameConstants.IsLevel4Unlocked = false;	// the map unlocks every level
		Play.Do("tap Camera CloseInstr");
		Find("A1", 10);
		// Level two starts with a 60-second clock and no differences found.
		Play.Do("wait 1.5", "tap Camera GotoLevel2", "wait 0.1");
		Assert.Equal("60", Play.Text("Time"));
		Assert.Equal("0", Play.Text("Diff1"));

		Find("21", 10);
		Play.Do("wait 1.1");
		Assert.True(Play.Shown("Win"));
		int bonus = int.Parse(Play.Text("Txt_Bonus"));
		// The final text shows the 5000 earned, while the saved best adds the bonus of 199 to 998.
		Assert.InRange(bonus, 199, 998);
		Assert.Equal("5000", Play.Text("Txt_Score_Final"));
		Assert.Equal(5000 + bonus, GameConstants.Game2Score);
		Assert.True(GameConstants.IsLevel4Unlocked);
		Assert.Contains("score: Ann " + (5000 + bonus), FB.posts);
		Play.NoErrors();
	}

	[Fact]
	public void TimeUpLosesAndKeepsTheBest()
	{
		Play.Start();
		PlayerPrefs.SetInt("GAME2_SCORE" + "ann@example.com", 100);
		Play.Open("Open_Game3");
		// One find gives 150, and 80.1 seconds leave 10 on the 90-second clock, when the tick
		// starts.
		Play.Do("tap Camera CloseInstr", "tap A1_1", "wait 80.1");
		Assert.Equal("10", Play.Text("Time"));
		Assert.Contains("sound: ClickTock", Host.Show());
		Play.Do("mouse 700 300 down", "mouse 700 300 up", "wait 0.4");
		Assert.Equal("std_click", Play.Find("_SoundManager").audio.lastPlayed.name);	// the tick is not started again
		Assert.False(Play.Shown("Time"));
		Play.Do("wait 0.5");
		Assert.True(Play.Shown("Time"));

		// The 150 earned beats the stored 100, so it becomes the best.
		Play.Do("wait 10.1");
		Assert.True(Play.Shown("Lose"));
		Assert.False(Play.Shown("Win"));
		Assert.Equal("150", Play.Text("Txt_Score_Final"));
		Assert.Equal(150, GameConstants.Game2Score);
		Play.NoErrors();
	}

	[Fact]
	public void AMysteryBoxShowsWhereTheUnfoundDifferencesAre()
	{
		Play.Start();
		PlayerPrefs.SetInt("MBCOUNT" + "ann@example.com", 2);
		Play.Open("Open_Game3");
		Play.Do("tap Camera CloseInstr");
		// With 3 of 10 found, one box should show 7 places; with 9 found, one place, at 21_10.
		Find("A1", 3);
		int found = Emitted;
		Play.Do("tap Btn_MB", "wait 2.1");
		Assert.Equal(found + 7, Emitted);
		Assert.Equal("1", Play.Text("MB_Count"));

		Find("A1", 10);
		Play.Do("wait 1.5", "tap Camera GotoLevel2");
		Find("21", 9);
		found = Emitted;
		Play.Do("tap Btn_MB", "wait 2.1");
		Assert.Equal(found + 1, Emitted);
		Assert.Equal(Play.At("21_10").x, Play.At("FX_Found1").x);

		// A third use with only one box left shows nothing, and the count reaches 0.
		Play.Do("tap Btn_MB", "wait 2.1");
		Assert.Equal(found + 1, Emitted);
		Assert.Equal(0, Game.MysteryBoxCount);
		Play.NoErrors();
	}

	[Fact]
	public void RetrySetsTheLevelUpAgainAndPauseStopsTheClock()
	{
		Play.Start();
		Play.Open("Open_Game3");
		// Retry after time runs out restores 90 seconds, a score of 0 and a hidden A1_1.
		Play.Do("tap Camera CloseInstr", "tap A1_1", "wait 91.1", "tap Camera Retry", "wait 1");
		Assert.Equal("89", Play.Text("Time"));
		Assert.Equal("0", Play.Text("Score"));
		Assert.False(Play.Shown("A1_1"));
		Play.Do("tap A1_1");
		Assert.True(Play.Shown("A1_1"));

		Find("A1", 10);
		// Retry on level two gives back 60 seconds and a score of 2500, and hides 21_1 again; the
		// pause holds the clock.
		Play.Do("wait 1.5", "tap Camera GotoLevel2", "tap 21_1", "wait 61.1", "tap Camera Retry", "tap Camera Pause", "wait 5");
		Assert.Equal("60", Play.Text("Time"));
		Assert.Equal("2500", Play.Text("Score"));
		Assert.False(Play.Shown("21_1"));
		Play.Do("tap Camera Resume", "wait 1");
		Assert.Equal("59", Play.Text("Time"));

		Play.Do("tap Camera FB_SHARE", "tap Camera FB_CHALLENGE", "tap Camera Exit", "wait 0.1");
		// The share posts 2650, not the 2500 shown after the retry.
		Assert.Equal(new[] { "feed: Ann scored 2650 in The Hot Spot", "request: Ann challenges you to beat The Hot Spot" }, FB.posts);
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}
}
