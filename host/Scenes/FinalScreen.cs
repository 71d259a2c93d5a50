/*
 * Builds the results screen, with FinalScores on the camera and three ScoreLine rows whose labels
 * start hidden, and the booster game of nine jewels, each paired by tag with a slot.
 */
using UnityEngine;

public static partial class Scenes
{
	// results of the Battle Royale, with the leaderboard rows that FBManager.SetScore fills
	public static void FinalScreen()
	{
		Camera(1).AddComponent<FinalScores>();
		Texts("Txt_Score_Final", "Txt_Bonus");
		Shown("Btn_Share", "Btn_Challenge", "Btn_Booster", "txt_Booster");
		Hidden("Win", "WIcon", "WTitle", "Lose", "LIcon", "LTitle");
		// Rows sit at y -0.2, -0.4 and -0.6. FBManager.SetScore stops at the first ScoreLine
		// number that Find cannot see, so it reaches these three.
		for (int row = 1; row <= 3; row++)
		{
			string line = "ScoreLine" + row;
			Obj(line, 0, -0.2f * row).AddComponent<ScoreLine>();
			foreach (string label in new[] { "lblRank", "lblName", "lblScore" }) Label(line + "/" + label).renderer.enabled = false;
		}
	}

	// nine jewels to put in their slots
	public static void BoosterGame()
	{
		Camera(1);
		Texts("Time", "Txt_Score_Final", "Txt_2");
		Shown("Guess");
		Obj("Main");
		for (int i = 1; i <= 9; i++)
		{
			// Jewel i and Slot_i share the tag "A"+i, and x = i - 5 spans -4 to 4.
			Sprite("Main/" + i, i - 5, 0.5f).tag = "A" + i;
			made["Main/" + i].AddComponent<Booster_1>();
			Hidden("Main/" + i + "/Outline");
			Sprite("Slot_" + i, i - 5, -0.5f).tag = "A" + i;
			made["Slot_" + i].AddComponent<Booster_2>();
			Hidden("A_" + i);
			Emitters("FX_Correct" + i);
		}
	}
}
