/*
 * Plays the horse-riding game through the host and checks the scrolling ground, the spawned arrows
 * and fireballs, jumping and ducking, lives, the mystery box, pause and the end of the track.
 * Start resets the session and opens the game under an account. Ride plays as a player would,
 * reading hazard positions at each step and choosing to duck, stand or jump. Tests that need Akbar
 * to survive call Ride, while the others let hazards hit.
 */
using System;
using UnityEngine;
using Xunit;

public class Game4Tests
{
	static void Start(string account = "Ann ann@example.com")
	{
		Play.Start();
		Play.Open("Open_Game4", account);
		Assert.Equal("Game4_Horse", Play.Level);
		Play.Do("tap Camera CloseInstr");
	}

	// rides as a player does: ducks under the arrows, and jumps what comes along the ground
	static void Ride(float seconds)
	{
		// Each pass counts one frame time. It estimates, for every low hazard ahead that is not an
		// arrow, the seconds until it reaches x -1.05, using a speed chosen by its name; the
		// nearest estimate decides the move.
		for (float ridden = 0; ridden < seconds; ridden += PlayerLoop.FrameTime)
		{
			float contact = float.MaxValue;
			foreach (Game4_Collisions hazard in UnityEngine.Object.FindObjectsOfType<Game4_Collisions>())
			{
				Vector3 at = hazard.transform.position;
				float speed = hazard.name == "FB_Move1(Clone)" ? 1.2f : hazard.name == "FB_Move(Clone)" ? (at.y > 0.26f ? 3.2f : 2.2f) : 2.8f;
				// Example: a ground hazard at x 0.35 has (0.35 + 1.05) / 2.8 = 0.5 seconds left,
				// under 0.9, so Akbar stands. At x -0.65 it has 0.4 / 2.8, about 0.14, under 0.16,
				// so he also jumps. Above 0.9 seconds, or with nothing ahead, he ducks under the
				// arrows.
				if (hazard.name != "Arrow(Clone)" && at.x > -1 && at.y < 1.5f) contact = Math.Min(contact, (at.x + 1.05f) / speed);
			}
			Play.Do("key Vertical " + (contact < 0.9f ? 0 : -1), contact < 0.16f ? "tap Akbar Jump1" : "wait 0.01");
		}
		// Releases the key so no duck stays held after the ride.
		Play.Do("key Vertical 0");
	}

	[Fact]
	public void TheRunStartsTheHorseTheGroundTheArrowsAndTheFireballs()
	{
		Start();
		Assert.True(Play.Shown("Akbar"));
		Assert.True(Play.Find("Akbar").audio.enabled);
		Ride(1);
		// One second in, the ground has scrolled left past x -2; by 14 seconds arrows and the slow
		// fireball exist, and by 21.5 seconds the other fireball exists too.
		Assert.True(Play.At("Ground").x < -2);
		Ride(13);
		Assert.NotNull(Play.Find("Arrow(Clone)"));
		Assert.NotNull(Play.Find("FB_Move1(Clone)"));
		Ride(7.5f);
		Assert.NotNull(Play.Find("FB_Move(Clone)"));
		Assert.Equal(-3.2f, Play.At("Fireball_Spawner").z);
		Play.NoErrors();
	}

	[Fact]
	public void VerticalAndTheButtonsJumpOnceIn07SecondsAndDuck()
	{
		Start();
		// Holding Vertical up jumps: Akbar is above 0.6 after 0.2 seconds and back at the resting
		// height 0.3929511 at 0.65 seconds, though the key is still held. He is in the air again
		// by 0.85 seconds, so a held key jumps at most once in each 0.7 seconds.
		Play.Do("key Vertical 1", "wait 0.2");
		Assert.True(Play.At("Akbar").y > 0.6f);
		Play.Do("wait 0.45");
		Assert.Equal(0.3929511f, Play.At("Akbar").y);
		Play.Do("wait 0.2", "key Vertical 0");
		Assert.True(Play.At("Akbar").y > 0.4f);

		// A short down press ducks, raising Top's local y to 1.5; 0.8 seconds later it is back at
		// 0.5.
		Play.Do("wait 1", "key Vertical -1", "wait 0.1", "key Vertical 0");
		Assert.Equal(1.5f, Play.Find("Top").transform.localPosition.y);
		Play.Do("wait 0.8");
		Assert.Equal(0.5f, Play.Find("Top").transform.localPosition.y);

		// The on-screen buttons jump and duck the same way.
		Play.Do("tap Akbar Jump1", "wait 0.2");
		Assert.True(Play.At("Akbar").y > 0.6f);
		Play.Do("wait 1", "tap Akbar Duck1");
		Assert.Equal(1.5f, Play.Find("Top").transform.localPosition.y);
		Play.NoErrors();
	}

	[Fact]
	public void HitsCostLivesThePowerUpGivesOneBackAndTheThirdEndsTheRun()
	{
		Start();
		// The stored best is below any gold this run can finish with, so the run's gold becomes
		// the saved Game4 score.
		PlayerPrefs.SetInt("GAME4_SCORE" + "ann@example.com", 100);
		while (GameConstants.Game4_Lives == 0) Play.Do("wait 0.1");
		Assert.False(Play.Shown("Life_3"));
		Assert.True(Play.Shown("Life_2"));
		Assert.True(Play.Shown("Blood"));

		// Within 3.5 seconds the power-up gives the life back: the count returns to 0 and the icon
		// shows again.
		Play.Do("wait 3.5");
		Assert.Equal(0, GameConstants.Game4_Lives);
		Assert.True(Play.Shown("Life_3"));

		while (!Play.Shown("Lose")) Play.Do("wait 0.1");
		Play.Do("wait 0.1");
		Assert.False(Play.Shown("Life_1"));
		int gold = int.Parse(Play.Text("Txt_Score_Final"));
		Assert.True(gold >= 250);
		Assert.Equal(gold, GameConstants.Game4Score);
		float ground = Play.At("Ground").x;
		Play.Do("wait 3");
		Assert.Equal(ground, Play.At("Ground").x);
		Play.NoErrors();
	}

	[Fact]
	public void AMysteryBoxIsCollectedOnceForEachPlayerAndItsCountShown()
	{
		Start();
		Assert.Equal("00", Play.Text("MB_Count"));
		// Six seconds of riding collect one box; after Retry that box is not active and the
		// counter shows 01.
		Ride(6);
		Assert.Equal(1, Game.MysteryBoxCount);
		Play.Do("tap Akbar Retry", "wait 0.1");
		Assert.Null(Play.Find("MysteryBox_1"));
		Assert.Equal("01", Play.Text("MB_Count"));

		// Switching to Bob through the map and reopening brings the box back with a count of 00.
		Play.Do("tap Akbar Exit", "wait 0.1", "tap Camera CloseMap", "wait 0.1", "account Bob bob@example.com", "tap Camera OnFBSignupClicked", "wait 0.1", "tap Camera Open_Game4", "wait 2.1");
		Assert.NotNull(Play.Find("MysteryBox_1"));
		Assert.Equal("00", Play.Text("MB_Count"));
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsTheHorseAndTheButtonsLeaveOrRetry()
	{
		Start();
		// Pausing mutes the horse and freezes the ground; resuming restores both.
		Play.Do("wait 0.5", "tap Akbar Pause");
		float ground = Play.At("Ground").x;
		Play.Do("wait 2");
		Assert.False(Play.Find("Akbar").audio.enabled);
		Assert.True(Play.Shown("Pause_Screen"));
		Assert.Equal(ground, Play.At("Ground").x);
		Play.Do("tap Akbar Resume", "wait 0.5");
		Assert.True(Play.Find("Akbar").audio.enabled);
		Assert.True(Play.At("Ground").x < ground);

		Play.Do("tap Akbar FB_SHARE", "tap Akbar FB_CHALLENGE");
		Assert.Equal(new[] { "feed: Ann scored 0 in Ride of your life", "request: Ann challenges you to beat Ride of your life" }, FB.posts);
		// Retry puts the ground back at x 0.
		Play.Do("tap Akbar Retry", "wait 0.1");
		Assert.Equal(0, Play.At("Ground").x);
		Play.Do("tap Akbar Exit", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.Do("tap Camera Open_Game4", "wait 2.1", "tap Akbar GotoMainMenu", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}

	[Fact]
	public void TheEndOfTheTrackWinsAndKeepsGoldAndBonus()
	{
		Start();
		GameConstants.IsLevel2Unlocked = false;	// the map unlocks every level
		// 41 seconds of riding reach the end of the track, which unlocks level 2; four seconds
		// later the flag stands at y 0.5 and Akbar has ridden past x 2.
		Ride(41);
		Assert.True(GameConstants.IsLevel2Unlocked);
		Play.Do("wait 4");
		Assert.Equal(0.5f, Play.At("Flag").y);
		Assert.True(Play.At("Akbar").x > 2);
		Assert.True(Play.Shown("Win"));
		int gold = int.Parse(Play.Text("Txt_Score_Final")), bonus = int.Parse(Play.Text("Txt_Bonus"));
		Assert.True(gold + bonus >= 25000, "score " + (gold + bonus));
		// The bonus is 10 to 49 for each whole 250 gold: with 30000 gold, that is 120 units, so
		// the bonus must lie between 1200 and 5880.
		Assert.InRange(bonus, gold / 250 * 10, gold / 250 * 49);
		Assert.Equal(gold + bonus, GameConstants.Game4Score);
		// The win text depends on the total: 40000 or more gets the praise, and less gets the
		// try-again line.
		Assert.Equal(gold + bonus >= 40000 ? "Well Done! Akbar will be very happy to see you perform like an emperor"
			: "You have made it to the next level but you can do better. Why don’t you try again", Play.Text("Win"));
		Assert.Contains("score: Ann " + (gold + bonus), FB.posts);
		Play.NoErrors();
	}
}
