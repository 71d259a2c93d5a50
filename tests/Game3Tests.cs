/*
 * Plays the spear-throwing fort game through the host by tapping, pressing the power panel and
 * waiting. It checks turns, kills, captured forts, the win and lose screens, zoom, panning, pause
 * and the menu buttons. Each test first calls Start, which resets the session through Play.Start
 * and opens the game from the map, so no state carries over from an earlier test. Throw bundles
 * spear selection, the panel press, the throw and a wait into one step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Game3Tests
{
	// aims on the power panel (x - 800 pixels to the right, as many up) and throws
	static void Throw(int spear, int x, float wait = 4)
	{
		// The press goes to (x, x - 640), so it moves along a diagonal: Throw(1, 860) presses at
		// 860 220, which is 60 pixels right of and 60 above 800 160, the same offset on both axes.
		// The wait lets the throw play out before the next call.
		Play.Do("tap Camera SelectSpear" + spear, "mouse " + x + " " + (x - 640) + " down", "mouse " + x + " " + (x - 640) + " up", "tap Btn_Throw", "wait " + wait);
	}

	static void Start()
	{
		Play.Start();
		Play.Open("Open_Game1");
		Assert.Equal("Test", Play.Level);
		// The instructions have to be closed before a spear can be selected and thrown.
		Play.Do("tap Camera CloseInstr");
	}

	[Fact]
	public void AThrowFliesTheSelectedSpearWithThePanelsPowerAndTheCameraFollows()
	{
		Start();
		// Selecting a spear and pressing at 864 224, the press Throw(3, 864) would make, shows the
		// throw button, clones the spear and sets both powers to 0.2.
		Play.Do("tap Camera SelectSpear3", "mouse 864 224 down", "mouse 864 224 up");
		Assert.NotNull(Play.Find("Btn_Throw"));
		Assert.NotNull(Play.Find("Spear3(Clone)"));
		Assert.Equal(0.2f, SelectAnglePower.xPow, 2);
		Assert.Equal(0.2f, SelectAnglePower.yPow, 2);

		Play.Do("tap Btn_Throw", "wait 0.5");
		Assert.Equal("Turns: 01/30", Play.Text("Turns"));
		// After the throw the turn counter rises and the button is no longer active, so
		// GameObject.Find returns null for it.
		Assert.Null(Play.Find("Btn_Throw"));
		Assert.True(Play.At("Spear3(Clone)").x > -0.5f);
		// The camera follows the spear, reaching past x 1 about 1.7 seconds after the throw.
		Play.Do("wait 1.2");
		Assert.True(Play.At("Camera").x > 1);
		Play.NoErrors();
	}

	[Fact]
	public void CapturingTheThreeFortsWins()
	{
		Start();
		GameConstants.IsLevel5Unlocked = false;	// the map unlocks every level
		// Spear 1 at 860 kills a soldier of fort 2; its praise message is one of three, and its
		// panel drops to y 0.5.
		Throw(1, 860, 2.6f);
		Assert.Null(Play.Find("Soldier_2_1"));
		Assert.Contains(Play.Text("lblWarriorHit"), new[] { "Nice shot", "That's a cracker of a shot", "What a shot!" });
		Assert.Equal(0.5f, Play.At("WarriorHit").y);
		Play.Do("wait 1.5");
		Throw(2, 864);
		// Spears 2 and 3 finish fort 2; the 6-second wait covers the capture, which counts the
		// first of five forts and shows that fort's flag.
		Throw(3, 867, 6);
		Assert.Equal("Agra fort Captured", Play.Text("lblFortCaptured"));
		Assert.Equal("Forts: 1/5", Play.Text("Forts"));
		Assert.True(Play.Shown("flag_fort_2"));

		Throw(4, 878);
		Throw(5, 881);
		Throw(6, 883, 6);
		Assert.Equal("Ranthambore fort Captured", Play.Text("lblFortCaptured"));
		// Spear 7 captures Gwalior, making three of five forts.
		Throw(7, 892, 2.5f);
		Assert.Equal("Gwalior fort Captured", Play.Text("lblFortCaptured"));
		Assert.Equal("Forts: 3/5", Play.Text("Forts"));
		Play.Do("wait 1.5");
		Assert.Null(Play.Find("Soldier_5_4"));
		// Win is still hidden 1.5 seconds after the third capture and is shown a second later.
		Assert.False(Play.Shown("Win"));

		Play.Do("wait 1");
		Assert.True(Play.Shown("Win"));
		Assert.Equal("800", Play.Text("Txt_Score_Final"));
		// The bonus varies between 199 and 998, so the saved score and the score post are checked
		// against 800 plus whatever bonus was shown.
		int bonus = int.Parse(Play.Text("Txt_Bonus"));
		Assert.InRange(bonus, 199, 998);
		Assert.Equal(800 + bonus, GameConstants.Game3Score);
		Assert.True(GameConstants.IsLevel5Unlocked);
		Assert.Contains("score: Ann " + (800 + bonus), FB.posts);
		Play.NoErrors();
	}

	[Fact]
	public void AMissShowsAMessageBringsTheCameraBackAndAllowsTheNextThrow()
	{
		Start();
		// A throw at 800 presses at 800 160 with no offset, so the spear misses and one of three
		// miss messages shows at y 0.5.
		Throw(1, 800, 1.2f);
		Assert.Contains(Play.Text("lblSpearMissed"), new[] { "Hard Luck", "Just missed it", "C'mon, you can be better" });
		Assert.Equal(0.5f, Play.At("SpearMissed").y);
		Play.Do("wait 2.5");
		// 2.5 seconds later the camera is back at x 0 and the miss panel has left for y 3.
		Assert.Equal(0, Play.At("Camera").x);
		Assert.Equal(3, Play.At("SpearMissed").y);

		// The next throw uses a press far up the panel at x 800, sending spear 2 above y 4; it
		// counts the second turn and brings the miss panel back.
		Play.Do("tap Camera SelectSpear2", "mouse 800 300 down", "mouse 800 300 up", "tap Btn_Throw", "wait 1.5");
		Assert.Equal("Turns: 02/30", Play.Text("Turns"));
		Assert.True(Play.At("Spear2(Clone)").y > 4);
		Assert.Equal(0.5f, Play.At("SpearMissed").y);
		Play.NoErrors();
	}

	[Fact]
	public void ABlastAfterASpearedGwaliorSoldierCountsEachSoldierOnceAndTheGameGoesOn()
	{
		Start();
		List<string> logs = new List<string>();
		// Collects the game's log lines so the test can count the remaining-soldier reports.
		PlayerLoop.output = logs.Add;
		Throw(1, 893);
		Assert.Null(Play.Find("Soldier_5_1"));
		// Spear 2 sets off the blast after a Gwalior soldier was speared; each soldier is counted
		// once, giving one report of 0 and none below it.
		Throw(2, 892, 6);
		Assert.Equal("Forts: 1/5", Play.Text("Forts"));
		Assert.Equal(1, logs.Count(line => line == "Remaining soldiers for Fort 5 are 0"));
		Assert.DoesNotContain(logs, line => line.StartsWith("Remaining soldiers for Fort 5 are -"));

		// The game goes on after the blast: a third throw still counts a turn and kills a fort 2
		// soldier.
		Throw(3, 860, 3);
		Assert.Equal("Turns: 03/30", Play.Text("Turns"));
		Assert.Null(Play.Find("Soldier_2_1"));
		Play.NoErrors();
	}

	[Fact]
	public void ThirtyTurnsLoseAndSoDoesTheEndOfTheTime()
	{
		Start();
		// Thirty throws at 800 all miss and use every turn, which shows the lose screen with a
		// score of 0.
		for (int turn = 1; turn <= 30; turn++) Throw(1, 800, 3);
		Assert.Equal("Turns: 30/30", Play.Text("Turns"));
		Assert.True(Play.Shown("Lose"));
		Assert.Equal("0", Play.Text("Txt_Score_Final"));
		// With no turns left, selecting a spear offers no throw button, and tapping ThrowSpear
		// directly counts no turn.
		Play.Do("tap Camera SelectSpear1");
		Assert.Null(Play.Find("Btn_Throw"));
		Play.Do("tap Camera ThrowSpear", "wait 3");
		Assert.Equal("Turns: 30/30", Play.Text("Turns"));

		Start();
		while (Play.Text("Time") != "Time Left: 60") Play.Do("wait 0.1");
		bool shown = Play.Shown("Time");
		Play.Do("wait 0.5");
		Assert.NotEqual(shown, Play.Shown("Time"));

		// Sixty more seconds run the clock out, shown as Time Up! in the capture panel, which has
		// moved to y 0.5.
		Play.Do("wait 60");
		Assert.Equal("Time Up!", Play.Text("lblFortCaptured"));
		Assert.Equal(0.5f, Play.At("FortsCaptured").y);
		Play.NoErrors();
	}

	[Fact]
	public void ZoomPanPauseAndTheMenuButtons()
	{
		Start();
		// Zoom in is not active at the start; zoom out steps the orthographic size to 2.4 and then
		// 3.85, where zoom out is gone, and zoom in steps back to 2.4.
		Assert.Null(Play.Find("Btn_ZoomIn"));
		Play.Do("tap Btn_ZoomOut");
		Assert.Equal(2.4f, Play.Find("Camera").camera.orthographicSize);
		Assert.NotNull(Play.Find("Btn_ZoomIn"));
		Play.Do("tap Btn_ZoomOut");
		Assert.Equal(3.85f, Play.Find("Camera").camera.orthographicSize);
		Assert.Null(Play.Find("Btn_ZoomOut"));
		Play.Do("tap Btn_ZoomIn");
		Assert.Equal(2.4f, Play.Find("Camera").camera.orthographicSize);

		// Holding a drag from 800 to 400 for 3 seconds pans the camera to x 11; dragging the other
		// way for 3 seconds brings it back to 0.
		Play.Do("mouse 800 500 down", "mouse 400 500 down", "wait 3");
		Assert.Equal(11, Play.At("Camera").x);
		Play.Do("mouse 400 500 up", "mouse 400 500 down", "mouse 900 500 down", "wait 3", "mouse 900 500 up");
		Assert.Equal(0, Play.At("Camera").x);

		string time = Play.Text("Time");
		// Pause freezes the time label for 5 seconds; a second after resuming, the label has
		// changed.
		Play.Do("tap Camera Pause", "wait 5");
		Assert.NotNull(Play.Find("Pause_Screen"));
		Assert.Equal(time, Play.Text("Time"));
		Play.Do("tap Camera Resume", "wait 1");
		Assert.Null(Play.Find("Pause_Screen"));
		Assert.NotEqual(time, Play.Text("Time"));

		Play.Do("tap Camera FB_SHARE", "tap Camera FB_CHALLENGE");
		Assert.Equal(new[] { "feed: Ann scored 0 in Fort Quest", "request: Ann challenges you to beat Fort Quest" }, FB.posts);
		// Play again restarts the clock at 240 seconds; Exit, and the main-menu button of a
		// reopened game, both lead to MainGame.
		Play.Do("tap Camera Playagain", "wait 0.1", "tap Camera CloseInstr");
		Assert.Equal("Time Left: 240", Play.Text("Time"));
		Play.Do("tap Camera Exit", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.Do("tap Camera Open_Game1", "wait 2.1", "tap Camera GotoMainMenu", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}
}
