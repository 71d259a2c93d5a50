/*
 * Checks the map: the overall score and grade built from a player's saved game scores, the
 * booster's lock, opening a game and the map's screens.
 */
using UnityEngine;
using Xunit;

public class MainGameTests
{
	[Theory]
	[InlineData(50000, "Mansabdars")]
	[InlineData(50001, "Wazir")]
	[InlineData(60001, "Jawaan")]
	[InlineData(80001, "Mughal Baadshah")]
	public void TheMapShowsThePlayersOverallScoreAndGrade(int score, string grade)
	{
		Play.Start();
		// Ann's scores in games 1 and 5 add up to the overall score, and Bob's score is not
		// counted. For example, 59001 + 1000 = 60001 is graded Jawaan; the cases place the grade
		// steps just above 50000, 60000 and 80000.
		PlayerPrefs.SetInt("GAME1_SCORE" + "ann@example.com", score - 1000);
		PlayerPrefs.SetInt("GAME5_SCORE" + "ann@example.com", 1000);
		PlayerPrefs.SetInt("GAME2_SCORE" + "bob@example.com", 99999);
		Play.AtMap();

		Assert.Equal(score.ToString(), Play.Text("OverallScore"));
		Assert.Equal(grade, Play.Text("Grade"));
		Assert.Equal(grade, GameConstants.PlayerPost);
		Assert.True(GameConstants.IsLevel5Unlocked);
		Play.NoErrors();
	}

	[Fact]
	public void TheBoosterOpensOnlyAbove100000()
	{
		Play.Start();
		// Exactly 100000 keeps the booster locked; with one more point from game 4 and a fresh
		// login, it opens and unlocks level 6.
		PlayerPrefs.SetInt("GAME3_SCORE" + "ann@example.com", 100000);
		Play.AtMap();
		Play.Do("tap Camera Open_Booster", "wait 0.1");
		Assert.True(Play.Shown("Lock6"));
		Assert.Equal("MainGame", Play.Level);

		PlayerPrefs.SetInt("GAME4_SCORE" + "ann@example.com", 1);
		Play.Do("tap Camera CloseMap", "wait 0.1", "tap Camera OnFBSignupClicked", "wait 0.1", "tap Camera Open_Booster", "wait 0.1");
		Assert.True(GameConstants.IsLevel6Unlocked);
		Assert.Equal("BoosterGame", Play.Level);
		Play.NoErrors();
	}

	[Fact]
	public void OpeningAGameLightsItsColourSendsTheButtonsUpAndLoadsItsLevelLater()
	{
		Play.Start();
		Play.AtMap();
		// One second after opening, the game's colour is lit and its button has risen to y 2.5,
		// but the level loads only after 2.1 seconds.
		Play.Do("tap Camera Open_Game1", "wait 1");
		Assert.True(Play.Shown("Color_1"));
		Assert.False(Play.Shown("Color_4"));
		Assert.Equal(2.5f, Play.At("Btn_Game1").y, 3);
		Assert.Equal("MainGame", Play.Level);

		Play.Do("wait 1.1");
		Assert.Equal("Test", Play.Level);
		Play.NoErrors();
	}

	[Fact]
	public void TheMapsScreensOpenAndClose()
	{
		Play.Start();
		Play.AtMap();
		// Opening moves both screens to y 0 and the instructions to x 5. The close buttons move
		// the screens back to y 3, HideAll clears the chosen game's colour, and CloseMap returns
		// to Intro.
		Play.Do("tap Camera Open", "tap Camera CertOpen", "tap Camera CloseInstruction", "wait 1");
		Assert.Equal(0, Play.At("Overview_Screen").y);
		Assert.Equal(0, Play.At("Cert_Screen").y);
		Assert.Equal(5, Play.At("Main_Instructions").x);

		Play.Do("tap Camera Open_Game5", "tap Camera Close", "tap Camera CertClose", "tap Camera HideAll", "wait 1");
		Assert.Equal(3, Play.At("Overview_Screen").y);
		Assert.Equal(3, Play.At("Cert_Screen").y);
		Assert.False(Play.Shown("Color_5"));

		Play.Do("tap Camera CloseMap", "wait 0.1");
		Assert.Equal("Intro", Play.Level);
		Play.NoErrors();
	}
}
