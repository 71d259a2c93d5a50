/*
 * xUnit tests for Game1_Guess, which the map's Open_Game2 opens. They check its 240-second clock,
 * the 1000 points for each right answer, the 20 questions with 13 needed to win, the time bonus,
 * pause, retry, and the Facebook buttons.
 */
using UnityEngine;
using Xunit;

public class Game1Tests
{
	/// <summary>
	/// lastPlayed also records PlayOneShot sounds, so it holds the latest sound whether or not it
	/// is still playing.
	/// </summary>
	static AudioSource Sounds { get { return Play.Find("Camera").audio; } }

	[Fact]
	public void AnswersAreCountedOnTheClock()
	{
		Play.Start();
		Play.Open("Open_Game2");
		Assert.Equal("Game1_Guess", Play.Level);
		// Two seconds after the instructions close, the clock should read 240 - 2 = 238.
		Play.Do("tap Camera CloseInstr", "wait 2", "tap Camera RightAnswer");

		Assert.Equal("238", Play.Text("Time"));
		Assert.Equal("1000", Play.Text("Score"));
		Assert.Equal("1", Play.Text("Diff1"));
		Assert.True(Play.Shown("Right"));
		Assert.Equal("RightAns", Sounds.lastPlayed.name);

		Play.Do("tap Camera NextQ", "tap Camera WrongAnswer");
		Assert.True(Play.Shown("Wrong"));
		Assert.False(Play.Shown("Right"));
		Assert.Equal("WrongAns", Sounds.lastPlayed.name);
		Assert.Equal("1000", Play.Text("Score"));
		Assert.Equal(-2, Play.At("Questions_Panel").y);
		Play.NoErrors();
	}

	/// <summary>
	/// All 20 questions are answered, the first `right` of them correctly. Win or Lose must stay
	/// hidden until the last NextQ.
	/// </summary>
	static void Answer(int right)
	{
		for (int question = 1; question <= 20; question++)
		{
			Play.Do(question <= right ? "tap Camera RightAnswer" : "tap Camera WrongAnswer");
			Assert.False(Play.Shown("Win") || Play.Shown("Lose"));
			Play.Do("tap Camera NextQ");
		}
	}

	[Fact]
	public void ThirteenRightAnswersWinWithABonusForTheTimeLeft()
	{
		Play.Start();
		Play.Open("Open_Game2");
		// Clearing the flag first means the assertion below shows that the win itself set it.
		GameConstants.IsLevel3Unlocked = false;	// the map unlocks every level
		Play.Do("tap Camera CloseInstr", "wait 10");
		Answer(13);

		Assert.True(Play.Shown("Win"));
		Assert.False(Play.Shown("Lose"));
		int bonus = int.Parse(Play.Text("Txt_Bonus"));
		// About 230 seconds are left (240 minus the 10 waited). At 75 each that is 17250, plus 199
		// to 998, giving 17449 to 18248.
		Assert.InRange(bonus, 199 + 230 * 75, 998 + 230 * 75);
		Assert.Equal(13000 + bonus, GameConstants.Game1Score);
		Assert.True(GameConstants.IsLevel3Unlocked);
		Assert.Contains("score: Ann " + (13000 + bonus), FB.posts);

		// Waiting past the clock's end must change neither the bonus nor the single score post.
		Play.Do("wait 231");	// the clock stopped with the last answer
		Assert.Equal(bonus.ToString(), Play.Text("Txt_Bonus"));
		Assert.Single(FB.posts, post => post.StartsWith("score"));
		Play.NoErrors();
	}

	[Fact]
	public void FewerLosesWithNoBonusAndKeepsTheBest()
	{
		Play.Start();
		// The stored best of 12500 beats the 12000 earned, so it stays and no score is posted.
		PlayerPrefs.SetInt("GAME1_SCORE" + "ann@example.com", 12500);
		Play.Open("Open_Game2");
		Play.Do("tap Camera CloseInstr");
		Answer(12);

		Assert.True(Play.Shown("Lose"));
		Assert.False(Play.Shown("Win"));
		Assert.Equal("0", Play.Text("Txt_Bonus"));
		Assert.Equal("12000", Play.Text("Txt_Score_Final"));
		Assert.Equal(12500, GameConstants.Game1Score);
		Assert.Empty(FB.posts.FindAll(post => post.StartsWith("score")));
		Play.NoErrors();
	}

	[Fact]
	public void TheClockTicksAndBlinksFromThirtyAndEndsTheGameAtZero()
	{
		Play.Start();
		Play.Open("Open_Game2");
		// 240 - 210 = 30 seconds left, where the tick sound starts; the next two half seconds hide
		// and then show Time.
		Play.Do("tap Camera CloseInstr", "tap Camera RightAnswer", "wait 210.1");
		Assert.Equal("30", Play.Text("Time"));
		Assert.Contains("sound: ClickTock", Host.Show());
		Play.Do("wait 0.5");
		Assert.False(Play.Shown("Time"));
		Play.Do("wait 0.5");
		Assert.True(Play.Shown("Time"));

		// At zero the game is lost, keeping the 1000 from the one right answer.
		Play.Do("wait 31");
		Assert.Equal("0", Play.Text("Time"));
		Assert.True(Play.Shown("Lose"));
		Assert.Equal("1000", Play.Text("Txt_Score_Final"));
		Assert.Equal(1000, GameConstants.Game1Score);
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsTheClockAndTheButtonsLeaveOrRetry()
	{
		Play.Start();
		Play.Open("Open_Game2");
		// One second runs before the pause, and the 5 paused seconds must not count.
		Play.Do("tap Camera CloseInstr", "wait 1", "tap Camera Pause", "wait 5");
		Assert.Equal("239", Play.Text("Time"));
		Assert.True(Play.Shown("Pause_Screen"));

		Play.Do("tap Camera Resume", "wait 1");
		Assert.Equal("238", Play.Text("Time"));
		Assert.False(Play.Shown("Pause_Screen"));

		// Retry sets the clock back to 240, and Exit and GotoMainMenu both return to MainGame.
		Play.Do("tap Camera Retry", "wait 0.1");
		Assert.Equal("240", Play.Text("Time"));
		Play.Do("tap Camera Exit", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.Do("tap Camera Open_Game2", "wait 2.1", "tap Camera GotoMainMenu", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}

	[Fact]
	public void ShareAndChallengePostTheBestScoreOnlyWhenRegistered()
	{
		Play.Start();
		PlayerPrefs.SetInt("GAME1_SCORE" + "ann@example.com", 14000);
		Play.Open("Open_Game2");
		Play.Do("tap Camera FB_SHARE", "tap Camera FB_CHALLENGE");
		Assert.Equal(new[] { "feed: Ann scored 14000 in The Grand Entry", "request: Ann challenges you to beat The Grand Entry" }, FB.posts);

		Play.Start();
		// With null as the second argument, the share and challenge buttons are absent, and their
		// messages post nothing.
		Play.Open("Open_Game2", null);
		Assert.Null(Play.Find("Btn_Share"));
		Assert.Null(Play.Find("Btn_Challenge"));
		Play.Do("tap Camera FB_SHARE", "tap Camera FB_CHALLENGE");
		Assert.Empty(FB.posts);
		Play.NoErrors();
	}
}
