/*
 * Checks the intro scene and the host: what starting the game sets up, the command loop run from
 * the host's own entry point, and the login, map and certificate paths. Each test begins with
 * Play.Start, which resets the game's statics and the recorded Facebook, analytics and Android
 * calls before starting at Intro.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void StartSetsTheFrameRateAdsAnalyticsLocksMusicAndVersion()
	{
		Play.Start();

		Assert.Equal(30, Application.targetFrameRate);
		Assert.Contains("Init", AndroidJavaObject.calls);
		Assert.True(GAAPlugin.started);
		Assert.Equal(new[] { "Intro" }, GAAPlugin.views);
		Assert.Equal(1, PlayerPrefs.GetInt("IsFirstTimePlaying"));
		Assert.True(PlayerPrefs.HasKey("IsLevel5Unlocked"));
		Assert.False(GameConstants.IsLevel2Unlocked);
		Assert.Contains("sound: std_bg", Host.Show());
		Assert.Equal("1.0.1", PlayerPrefs.GetString("VERSION"));
		Play.NoErrors();
	}

	[Fact]
	public void TheHostGoesOnPastAWrongNumberAndSavesThePrefsAtTheEnd()
	{
		Play.Start();
		// Points XDG_DATA_HOME at a new temporary folder and feeds commands through stdin, so Main
		// writes its prefs file there and its output can be read. The old reader, writer and
		// variable are put back before the asserts.
		string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out, shown = new StringWriter();
		// wait x is not a number; the later lines still run and reach the map, so the loop goes on
		// past it.
		Console.SetIn(new StringReader("tap Camera GoToMap\nwait x\ntap Camera SkipThisStep\nwait 1\nshow\n"));
		Console.SetOut(shown);
		// Main is private and static, so it is found and invoked through reflection.
		typeof(Host).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		Console.SetIn(stdin);
		Console.SetOut(stdout);
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
		// The prefs are read before the temporary folder is deleted, then checked for the install
		// flag saved at the end.
		string prefs = File.ReadAllText(Path.Combine(data, "Akbar", "PlayerPrefs.txt"));
		Directory.Delete(data, true);

		Assert.Contains("not a number: wait x", shown.ToString());
		Assert.Contains("level: MainGame", shown.ToString());
		Assert.Contains("matInstallTracked\t1", prefs);
	}

	[Fact]
	public void GoToMapShowsTheLoginBoxAsksForARatingAndTracksTheInstallOnce()
	{
		Play.Start();
		// Two taps on GoToMap track the install only once.
		Play.Do("tap Camera GoToMap", "tap Camera GoToMap");

		Assert.True(Play.Shown("LoginBox"));
		Assert.Contains("ShowRateUs", AndroidJavaObject.calls);
		Assert.Equal(1, Play.Find("matTracker").GetComponent<MATTracker>().installsTracked);
		Assert.Equal(1, PlayerPrefs.GetInt("matInstallTracked"));
		Play.NoErrors();
	}

	[Fact]
	public void SkippingRegistrationOpensTheMap()
	{
		Play.Start();
		Play.Do("tap Camera GoToMap", "tap Camera SkipThisStep", "wait 0.1");

		Assert.True(FBManager.SkippedRegistration);
		Assert.Equal("MainGame", Play.Level);
		Assert.False(Play.Shown("LoginBox"));
		Play.NoErrors();
	}

	[Fact]
	public void FacebookLoginFillsTheUserAndOpensTheMap()
	{
		Play.Start();
		Play.AtMap();

		Assert.Equal("Ann", UserInfo.Name);
		Assert.Equal("ann@example.com", UserInfo.Email);
		Assert.False(FBManager.SkippedRegistration);
		Assert.Equal("MainGame", Play.Level);
		Play.NoErrors();
	}

	[Fact]
	public void LoginWithNoAccountIsCancelledAndStaysAtIntro()
	{
		Play.Start();
		// With no account command, the login is cancelled: there is no email, the level is still
		// Intro and the login box is shown.
		Play.Do("tap Camera GoToMap", "tap Camera OnFBSignupClicked", "wait 0.1");

		Assert.Null(UserInfo.Email);
		Assert.Equal("Intro", Play.Level);
		Assert.True(Play.Shown("LoginBox"));
		Play.NoErrors();
	}

	[Fact]
	public void CertificateIsPostedWhenRegisteredElseTheEmailBoxShows()
	{
		Play.Start();
		PlayerPrefs.SetInt("GAME1_SCORE" + "ann@example.com", 52000);
		Play.AtMap();
		Play.Do("tap Camera Certificate");
		// When registered, the certificate is posted to the feed with name, grade and score.
		Assert.Equal(new[] { "feed: Certificate: Ann, Wazir, 52000" }, FB.posts);

		// After registration is skipped, the certificate asks for an email instead; closing the
		// map and then submitting posts nothing more.
		Play.Do("tap Camera CloseMap", "wait 0.1", "tap Camera GoToMap", "tap Camera SkipThisStep", "wait 0.1", "tap Camera Certificate");
		Assert.True(Play.Shown("EmailBox"));
		Assert.True(GameConstants.LoggingByEMail);

		Play.Do("tap Camera CloseMap", "wait 0.1", "tap Camera SubmitForCert");
		Assert.Single(FB.posts);
		Play.NoErrors();
	}
}
