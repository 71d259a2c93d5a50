/*
 * xUnit tests that drive the final screen and the booster level with host commands and check the
 * Facebook posts and level changes.
 */
using UnityEngine;
using Xunit;

public class FinalScreenTests
{
	[Fact]
	public void TheFinalScreensButtonsShareRetryLeaveAndOpenTheBooster()
	{
		Game5Tests.Start();
		Game5Tests.Lose();
		// The three posts are expected in tap order, all carrying GameConstants.Game5Score.
		Play.Do("tap Camera FB_SHARE", "tap Camera FB_CHALLENGE", "tap Camera SubmitForCert");
		string best = GameConstants.Game5Score.ToString();
		Assert.Equal(new[] { "feed: Ann scored " + best + " in The Battle Royale", "request: Ann challenges you to beat The Battle Royale",
			"feed: Certificate: Ann, Mansabdars, " + best }, FB.posts);

		// Each level change is followed by a short wait before Play.Level is read.
		Play.Do("tap Camera Retry", "wait 0.1");
		Assert.Equal("Game5_Final", Play.Level);
		Play.Do("tap Akbar CloseInstr");
		Game5Tests.Lose();
		Play.Do("tap Camera Booster", "wait 0.1");
		Assert.Equal("BoosterGame", Play.Level);
		// The test goes back to the map, reopens Game5 and waits 2.1 seconds before closing its
		// instructions.
		Play.Do("tap Main/1 GotoMainMenu", "wait 0.1", "tap Camera Open_Game5", "wait 2.1", "tap Akbar CloseInstr");
		Game5Tests.Lose();
		Play.Do("tap Camera GotoMainMenu", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}
}

public class BoosterTests
{
	static void Start()
	{
		Play.Start();
		// A stored Game1 score of 100001 is what the certificate post below expects.
		PlayerPrefs.SetInt("GAME1_SCORE" + "ann@example.com", 100001);
		Play.AtMap();
		Play.Do("tap Camera Open_Booster", "wait 0.1");
		Assert.Equal("BoosterGame", Play.Level);
	}

	[Fact]
	public void JewelsMatchTheirOwnSlotsOnA60SecondClock()
	{
		Start();
		// Only the last of the two picked jewels keeps its outline.
		Play.Do("wait 1", "tap Main/3 Check", "tap Main/4 Check");
		Assert.Equal("59", Play.Text("Time"));
		Assert.True(Play.Shown("Main/4/Outline"));
		Assert.False(Play.Shown("Main/3/Outline"));

		// Slot_5 does not take jewel 4, but Slot_4 does and fires its effect once.
		Play.Do("tap Slot_5 Check");
		Assert.False(Play.Shown("A_5"));
		Play.Do("tap Slot_4 Check");
		Assert.True(Play.Shown("A_4"));
		Assert.Equal(1, Play.Find("FX_Correct4").particleEmitter.emitted);

		for (int i = 1; i <= 9; i++) if (i != 4) Play.Do("tap Main/" + i + " Check", "tap Slot_" + i + " Check");
		Play.Do("wait 1.1");
		int left = int.Parse(Play.Text("Time"));
		// This expects 500 per jewel and 1000 per second left, e.g. 52 seconds left gives 4500 +
		// 52000 = 56500.
		Assert.Equal((9 * 500 + left * 1000).ToString(), Play.Text("Txt_Score_Final"));
		Assert.Equal(-10, Play.At("Main").x);
		Assert.Equal("", Play.Text("Txt_2"));
		Play.NoErrors();
	}

	[Fact]
	public void WithNoMatchTheEndAsksToTryAgain()
	{
		Start();
		// 61 seconds runs past the 60-second clock with nothing matched.
		Play.Do("wait 61");
		Assert.Equal("0", Play.Text("Txt_Score_Final"));
		Assert.Equal("You can do better. Try again for the nine jewels", Play.Text("Txt_2"));

		Play.Do("tap Main/1 SubmitForCert");
		Assert.Equal(new[] { "feed: Certificate: Ann, Mughal Baadshah, 100001" }, FB.posts);
		Play.Do("tap Main/1 GotoMainMenu", "wait 0.1");
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}
}
