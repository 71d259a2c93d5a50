/*
 * Builds the Difference level: DiffGame_Main on the camera, the mystery box button, and ten
 * hidden, clickable differences for each of two levels under Panel.
 */
using UnityEngine;

public static partial class Scenes
{
	// The Hot Spot: the picture spans x 0.25…1.05, y -0.44…0.67; level 2's differences wait 3 above, on Panel
	public static void Game2_Difference()
	{
		Camera(1).AddComponent<DiffGame_Main>();
		Texts("Time", "Score", "Clicks", "Diff1", "MB_Count", "Txt_Score_Final", "Txt_Bonus");
		Shown("Btn_Share", "Btn_Challenge", "L1BG", "L2BG", "L2_Win", "GameEnd");
		Sprite("L1_Win", 0, 3, -2);
		Tween("L1_Win", "Play", 0, 0, -2, 0.5f);
		Tween("L1_Win", "Hide", 0, 3, -2, 0.5f);
		Hidden("Win", "WIcon", "WTitle", "Lose", "LIcon", "LTitle", "Pause_Screen", "Pause", "Tx", "Btn_Resume");
		Sprite("Instructions", 0, 0, -1);
		Box(Obj("coll"), 4, 3).enabled = false;
		Emitters("FX_Found1");
		Sprite("Elephant").AddComponent<Elephant>();
		GameObject mysteryBox = Sprite("Btn_MB", -1, 0.5f);
		Button(mysteryBox, mysteryBox, "MB_Activate");
		mysteryBox.AddComponent<Diff_MB>();

		Obj("Panel");
		for (int i = 1; i <= 10; i++)
		{
			// For i = 1 … 10, x = 0.3 + 0.07·i runs from 0.37 to 1.0. Level 1 sits at y 0.1 and
			// level 2 three units higher, at 3.1.
			Difference("Panel/A1_" + i, 0.3f + 0.07f * i, 0.1f, "Found");
			Difference("Panel/21_" + i, 0.3f + 0.07f * i, 3.1f, "Found2");
		}
	}

	/// <summary>
	/// A hidden sprite that, when clicked, sends message to its own scripts, including Diff_Found.
	/// </summary>
	static void Difference(string path, float x, float y, string message)
	{
		GameObject difference = Sprite(path, x, y, 0, false);
		difference.AddComponent<Diff_Found>();
		Button(difference, difference, message);
	}
}
