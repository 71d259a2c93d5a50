/*
 * Builds Intro, which makes the sound managers and FBManager only on a first visit and links them
 * to the Intro script, and the main menu of six game buttons and sliding screens.
 */
using UnityEngine;

public static partial class Scenes
{
	public static void Intro()
	{
		// kept across levels, made once
		if (GameObject.Find("FBManager") == null)
		{
			GameObject sounds = Obj("_SoundManager");
			sounds.AddComponent<AudioSource>();
			Clips(sounds.AddComponent<SoundManager>());
			GameObject sounds2 = Obj("_SoundManager2");
			sounds2.AddComponent<AudioSource>();
			Clips(sounds2.AddComponent<SoundManager2>());
			Obj("FBManager").AddComponent<FBManager>();
			Hidden("FBManager/LoginBox", "FBManager/EmailBox");
		}

		Intro intro = Camera(1).AddComponent<Intro>();
		// Found rather than taken from made, so after a return to Intro it is the FBManager kept
		// from the first visit.
		intro.FBManager = GameObject.Find("FBManager");
		intro.matTracker = Obj("matTracker");
		intro.matTracker.AddComponent<MATTracker>();
		intro.bg = Sprite("bg").AddComponent<tk2dSprite>();
	}

	public static void MainGame()
	{
		Camera(1).AddComponent<MainGame>();
		Texts("OverallScore", "Grade");
		Shown("Lock6");
		Hidden("Color_1", "Color_2", "Color_3", "Color_4", "Color_5", "Color_6");
		for (int i = 1; i <= 6; i++)
		{
			Sprite("Btn_Game" + i, i - 3.5f, -0.5f);
			// Buttons sit at x -2.5 … 2.5, and GoUp lifts each by 3.
			Tween("Btn_Game" + i, "GoUp", 0, 3, 0, 0.5f, by: true);
		}
		foreach (string screen in new[] { "Overview_Screen", "Cert_Screen", "DetailsPanel_1", "DetailsPanel_2", "DetailsPanel_3", "DetailsPanel_4", "DetailsPanel_5" })
		{
			// Each screen waits at y 3, out of the camera's view. Play brings it down to 0 and
			// Hide sends it back.
			Sprite(screen, 0, 3, -2);
			Tween(screen, "Hide", 0, 3, -2, 0.5f);
		}
		Tween("Overview_Screen", "Play", 0, 0, -2, 0.5f);
		Tween("Cert_Screen", "Play", 0, 0, -2, 0.5f);
		Sprite("Main_Instructions", 0, 0, -3);
	}
}
