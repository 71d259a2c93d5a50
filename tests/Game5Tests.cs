/*
 * Plays the three-lane running game through the host and checks the held start, lane changes and
 * jumps, lives, coins, power-ups, the sword halt, the win at 150 seconds and the final screen.
 * Start passes a seed for Unity's random generator and opens the game. Run jumps obstacles in the
 * current lane. TakeAHit and Lose move into the left lane so obstacles hit.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Game5Tests
{
	internal static void Start(int seed = 1)
	{
		Play.Start(seed);
		Play.Open("Open_Game5");
		Assert.Equal("Game5_Final", Play.Level);
		Play.Do("tap Akbar CloseInstr");
	}

	/// <summary>
	/// Akbar's x is his lane: -0.5, 0 or 0.5 in these tests.
	/// </summary>
	static float Lane { get { return Play.At("Akbar").x; } }

	// runs as a player does: stays in the lane and jumps what comes in it, or not
	static void Run(float seconds, bool jump = true)
	{
		// Each pass counts one frame time and swipes up when an obstacle lies within 0.1 of
		// Akbar's x and between z 0.25 and 0.45. Example: in lane -0.5, an obstacle at x -0.45 and
		// z 0.3 triggers a jump, while one at z 0.5 does not yet.
		for (float run = 0; run < seconds; run += PlayerLoop.FrameTime)
		{
			bool coming = false;
			foreach (Game5_Collisions obstacle in UnityEngine.Object.FindObjectsOfType<Game5_Collisions>())
			{
				Vector3 at = obstacle.transform.position;
				coming |= Math.Abs(at.x - Lane) < 0.1f && at.z > 0.25f && at.z < 0.45f;
			}
			Play.Do(jump && coming ? "swipe 0 1" : "wait 0.01");
		}
	}

	[Fact]
	public void TimeStandsStillUntilTheInstructionsCloseThenTheRunAndTheDistanceScore()
	{
		Play.Start();
		Play.Open("Open_Game5");
		// Before the instructions close, a swipe and three seconds change nothing: the score stays
		// 0 and no obstacle exists.
		Play.Do("swipe 0 1", "wait 3");
		Assert.Equal("0", Play.Text("Score"));
		Assert.Null(Play.Find("Obstacle(Clone)"));

		Play.Do("tap Akbar CloseInstr", "wait 2");
		// Two seconds of running give about 100 points; the exact rate of 50 per second is checked
		// in a later test.
		Assert.InRange(int.Parse(Play.Text("Score")), 95, 105);
		Assert.Contains("sound: running_run, running_bg3", Host.Show());
		Play.Do("swipe 0 1");	// the jump begun behind the instructions has ended
		Assert.True(Play.At("Akbar").y > 0.4f);
		Run(10);
		Assert.NotNull(Play.Find("Obstacle(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void KeysButtonsAndSwipesMoveOneLaneAndJump()
	{
		Start();
		// Holding left for a second moves one lane only, to -0.5. Three moves right then end at
		// 0.5, the right lane, and a swipe with some vertical drift still counts as left.
		Play.Do("key Horizontal -1", "wait 1", "key Horizontal 0");
		Assert.Equal(-0.5f, Lane);
		Play.Do("tap Akbar right", "wait 0.4", "swipe 1 0", "wait 0.4", "swipe 1 0");
		Assert.Equal(0.5f, Lane);
		Play.Do("wait 0.4", "tap Akbar left", "swipe -1 0.2");
		Assert.Equal(-0.5f, Lane);

		// A short up key, a swipe up and the up button each make a jump, with half a second
		// between them.
		Play.Do("key Vertical 1", "wait 0.05", "key Vertical 0");
		Assert.True(Play.At("Akbar").y > 0.4f);
		Play.Do("wait 0.5", "swipe 0 1");
		Assert.True(Play.At("Akbar").y > 0.4f);
		Play.Do("wait 0.5", "tap Akbar up");
		Assert.True(Play.At("Akbar").y > 0.4f);
		// Back in the middle lane, 20 seconds of jumping lose no life.
		Play.Do("wait 0.5", "tap Akbar right");

		Run(20);
		Assert.Equal(0, GameConstants.Game5_Lives);
		Play.NoErrors();
	}

	// in the left lane, where obstacles come often, until one hits
	static void TakeAHit()
	{
		// Waits for any change in the lives value, then swipes back right, out of the left lane.
		int lives = GameConstants.Game5_Lives;
		Play.Do("swipe -1 0");
		while (GameConstants.Game5_Lives == lives) Play.Do("wait 0.03");
		Play.Do("swipe 1 0");
	}

	[Fact]
	public void ObstaclesCostLivesAndTheThirdEndsTheRun()
	{
		Start();
		TakeAHit();
		Assert.False(Play.Shown("Life_3"));
		Assert.True(Play.Shown("Life_2"));
		Assert.True(Play.Shown("Blood"));
		TakeAHit();
		Assert.False(Play.Shown("Life_2"));
		// A stored best above this run's score is kept: Game5Score is still 99999 after the loss.
		PlayerPrefs.SetInt("GAME5_SCORE" + "ann@example.com", 99999);
		Lose();
		Assert.True(Play.Shown("Lose"));
		Assert.False(Play.Shown("Win"));
		Assert.Equal("0", Play.Text("Txt_Bonus"));
		// The lost run shows no bonus, plays trivia_wrongsceen and moves the booster button to y
		// 10.
		Assert.Equal("trivia_wrongsceen", Play.Find("_SoundManager").audio.lastPlayed.name);
		Assert.Equal(99999, GameConstants.Game5Score);
		Assert.Equal(10, Play.At("Btn_Booster").y);
		Play.NoErrors();
	}

	// into the left lane, where obstacles come often, until the run is lost
	internal static void Lose()
	{
		Play.Do("swipe -1 0");
		while (Play.Level == "Game5_Final") Play.Do("wait 0.03");
		Play.Do("wait 0.1");
		Assert.Equal("FinalScreen", Play.Level);
	}

	[Fact]
	public void CoinsGive500TheLifeGivesEveryLifeBackAndTheShieldProtects()
	{
		Start();
		TakeAHit();
		// Runs until 26 seconds after the level loaded; by then the life power-up has restored
		// every life, so the lost count is 0 and the third icon is shown.
		Run(26 - Time.timeSinceLevelLoad);
		Assert.Equal(0, GameConstants.Game5_Lives);
		Assert.True(Play.Shown("Life_3"));
		Assert.True(GameConstants.Game5Gold > 0 && GameConstants.Game5Gold % 500 == 0);
		// The score is the seconds run times 50, rounded, plus the gold: 26 seconds and 1000 gold
		// give 1300 + 1000 = 2300.
		Assert.Equal(Mathf.Round(Time.timeSinceLevelLoad * 50) + GameConstants.Game5Gold, float.Parse(Play.Text("Score")), 0);

		while (!Play.Shown("FX_Shield")) Run(0.05f);
		Play.Do("wait 0.2");
		Assert.Equal(-0.5f, GameConstants.Game5Speed);
		Assert.False(Play.Find("Akbar").collider.enabled);
		Play.Do("tap Akbar left", "wait 3");
		Assert.Equal(0, GameConstants.Game5_Lives);
		Play.Do("tap Akbar right");
		Run(3);
		Assert.False(Play.Shown("FX_Shield"));
		Assert.Equal(-0.1f, GameConstants.Game5Speed);
		Assert.True(Play.Find("Akbar").collider.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void TheSwordHaltsCountsDownAndGivesTheMagnetUntilTheNextHit()
	{
		Start();
		// At 75.5 seconds night is falling; running on until the time scale leaves 1 reaches the
		// sword halt.
		Run(75.5f);
		Assert.True(Play.Find("Night").GetComponent<tk2dSprite>().color.a > 0);
		while (Time.timeScale == 1) Run(0.05f);
		Assert.True(Play.Shown("Halt_Screen"));
		// The halt screen counts down with a time scale of 0, and 1.5 seconds in the 5 is hidden.
		// Four seconds later play resumes with the magnet collider and the sword icon on.
		Play.Do("wait 1.5");
		Assert.False(Play.Shown("5"));
		Assert.Equal(0, Time.timeScale);

		Play.Do("wait 4");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("Halt_Screen"));
		Assert.True(Play.Find("PU_Magnet").collider.enabled);
		Assert.True(Play.Shown("SwordIcon"));
		// With the magnet, gold keeps rising over 10 more seconds.
		int gold = GameConstants.Game5Gold;
		Run(10);
		Assert.True(GameConstants.Game5Gold > gold);

		// The next hit takes away the magnet and the icon.
		TakeAHit();
		Play.Do("wait 0.2");
		Assert.False(Play.Find("PU_Magnet").collider.enabled);
		Assert.False(Play.Shown("SwordIcon"));
		Play.NoErrors();
	}

	[Fact]
	public void At150SecondsTheRunIsWonAndTheFinalScreenShowsTheScoreWithABonusAndTheLeaderboard()
	{
		Start();
		// Puts a second player on the leaderboard.
		FB.scores["Bob"] = 5000;
		// At 149 seconds the run is not yet won; it is won shortly after, with the finish line,
		// fireworks and a score post.
		Run(149);
		Assert.False(Game5_Win.iSWon);
		while (!Game5_Win.iSWon) Run(0.1f);
		Run(0.5f);
		Assert.NotNull(Play.Find("Finish(Clone)"));
		Assert.True(Play.Find("Fireworks1").particleEmitter.emitted > 0);
		Assert.Contains(FB.posts, post => post.StartsWith("score: Ann"));
		Run(4);
		Assert.Equal("FinalScreen", Play.Level);
		Assert.True(Play.Shown("Win"));
		int score = int.Parse(Play.Text("Txt_Score_Final")), bonus = int.Parse(Play.Text("Txt_Bonus"));
		// 150 seconds give 7500 points from distance alone, so a score above that includes gold;
		// the bonus lies between 199 and 998.
		Assert.True(score > 7500);
		Assert.InRange(bonus, 199, 998);
		Assert.Equal(score + bonus, GameConstants.Game5Score);
		// The leaderboard ranks Ann's total first and Bob's 5000 second, and leaves the third
		// row's name hidden.
		Assert.Equal(new[] { "1", "Ann", (score + bonus).ToString(), "2", "Bob", "5000" },
			new[] { "ScoreLine1/lblRank", "ScoreLine1/lblName", "ScoreLine1/lblScore", "ScoreLine2/lblRank", "ScoreLine2/lblName", "ScoreLine2/lblScore" }.Select(Play.Text));
		Assert.True(Play.Shown("ScoreLine2/lblScore"));
		Assert.False(Play.Shown("ScoreLine3/lblName"));
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsEverythingAndExitGoesToTheMap()
	{
		Start();
		Run(5);
		// Pause freezes the score and a tree for two seconds; after resuming the score moves on,
		// and Exit goes to the map.
		Play.Do("tap Akbar Pause");
		string score = Play.Text("Score");
		Vector3 item = Play.At("Tree(Clone)");
		Play.Do("wait 2");
		Assert.True(Play.Shown("Pause_Screen"));
		Assert.Equal(score, Play.Text("Score"));
		Assert.Equal(item, Play.At("Tree(Clone)"));

		Play.Do("tap Akbar Resume", "wait 0.5");
		Assert.NotEqual(score, Play.Text("Score"));
		Assert.False(Play.Shown("Pause_Screen"));
		Play.Do("tap Akbar Exit", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}
}
