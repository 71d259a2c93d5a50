/*
 * Checks the mystery-box count: collecting the same box twice counts once, each email has its own
 * count and boxes, and the count is stored in PlayerPrefs under MBCOUNT followed by the email.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MysteryBoxCountsOnceForEachPlayerAndIsKeptInPlayerPrefs()
	{
		Play.Start();
		UserInfo.Email = "ann@example.com";
		Game.MysteryBoxCollected("MB_1");
		Game.MysteryBoxCollected("MB_1");
		Assert.Equal(1, Game.MysteryBoxCount);
		Assert.True(Game.WasMysteryBoxCollected("MB_1"));

		UserInfo.Email = "bob@example.com";
		Assert.Equal(0, Game.MysteryBoxCount);
		Assert.False(Game.WasMysteryBoxCollected("MB_1"));
		Game.MysteryBoxCollected("MB_1");
		Game.MysteryBoxCollected("MB_2");

		Assert.Equal(1, PlayerPrefs.GetInt("MBCOUNTann@example.com"));
		Assert.Equal(2, PlayerPrefs.GetInt("MBCOUNTbob@example.com"));
	}
}
