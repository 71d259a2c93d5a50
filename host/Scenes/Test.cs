/*
 * Builds the spear level: Game3 on the camera is handed its labels, panels, buttons, Akbar's
 * animator, seven spear prefabs and fort 5's soldiers, while a second camera at x 100 shows the
 * HUD. The zoom and throw buttons send their messages to the main camera's scripts, and SpawnArrow
 * is given only the first spear.
 */
using UnityEngine;

public static partial class Scenes
{
	// Fort Quest: Akbar throws from x -1 over the ground at -0.4; forts 2, 4 and 5 lie from x 3.5 to 11
	public static void Test()
	{
		GameObject camera = Camera(1);
		camera.AddComponent<SmoothFollow2DCS>().enabled = false;
		Game3 game = camera.AddComponent<Game3>();
		Sprite("Instructions_Spear", 0, 0, -1);
		Shown("Btn_Share", "Btn_Challenge", "End", "Flag_2", "Flag_4", "Flag_5");
		Hidden("Win", "WIcon", "WTitle", "Lose", "LIcon", "LTitle", "flag_fort_2", "flag_fort_4", "flag_fort_5", "LastFire", "LastFire1", "LastFire2", "LastFire3");
		Texts("Txt_Bonus");
		game.lblScore = Label("Txt_Score_Final");
		Sprite("Explo", shown: false).AddComponent<tk2dSpriteAnimator>();
		game.parallax = new[] { Sprite("Parallax_1").transform, Sprite("Parallax_2").transform };
		game.pauseScreen = Sprite("Pause_Screen").transform;
		// Game3 holds the pause screen directly, since once it is inactive GameObject.Find no
		// longer sees it.
		game.pauseScreen.gameObject.SetActive(false);
		game.btnZoomIn = Sprite("Btn_ZoomIn").transform;
		Button(made["Btn_ZoomIn"], camera, "ZoomIn");
		game.btnZoomOut = Sprite("Btn_ZoomOut").transform;
		Button(made["Btn_ZoomOut"], camera, "ZoomOut");

		// the HUD, seen by its own camera once the instructions close: labels, message panels and the power panel
		GameObject hud = Obj("HUD", 100, 0, -10);
		hud.AddComponent<Camera>().orthographicSize = 1;
		hud.SetActive(false);
		game.camForHUD = hud.transform;
		// Local z 10 puts the labels at world z 0, ten in front of the HUD camera. Orthographic
		// size 1 shows y -1 to 1, so y 0.9 … 0.7 lies near the top.
		game.lblTime = Label("HUD/Time", 0, 0.9f, 10);
		game.lblTurns = Label("HUD/Turns", 0, 0.8f, 10);
		game.lblForts = Label("HUD/Forts", 0, 0.7f, 10);
		game.panelFortsCaptured = Panel("HUD/FortsCaptured");
		game.lblFortCaptured = Label("HUD/FortsCaptured/lblFortCaptured");
		game.panelWarriorHit = Panel("HUD/WarriorHit");
		game.lblWarriorHit = Label("HUD/WarriorHit/lblWarriorHit");
		game.panelSpearMissed = Panel("HUD/SpearMissed");
		game.lblSpearMissed = Label("HUD/SpearMissed/lblSpearMissed");
		game.btnThrow = Button(Sprite("HUD/Btn_Throw", -1, -0.5f, 10), camera, "ThrowSpear");
		GameObject powerPanel = Sprite("HUD/Game3_Panel", 1, -0.5f, 10);
		powerPanel.tag = "Game3_Panel";
		// Depth 0 leaves a flat 1 × 1 box. SelectAnglePower is given the HUD camera, in front of
		// which the panel sits.
		Box(powerPanel, 1, 1, 0);
		Sprite("HUD/Game3_Panel/Marker");
		powerPanel.AddComponent<SelectAnglePower>().camToUse = hud.camera;

		game.akbar = Sprite("akbar", -1.2f, -0.2f).AddComponent<tk2dSpriteAnimator>();
		game.akbar.clips = new[] {
			new tk2dSpriteAnimationClip { name = "akbar-spear-selected" },
			new tk2dSpriteAnimationClip { name = "akbar-spear-throw", fps = 10, frames = 5, eventFrame = 3 } };
		game.spawnPoint = Obj("SpawnPoint", -1, 0).transform;
		game.spearPrefabs = new Transform[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject spear = Sprite("Spear" + (i + 1));
			Box(spear, 0.1f, 0.05f, 1, true);
			spear.AddComponent<Spear>();
			game.spearPrefabs[i] = Prefab(spear);
		}
		SpawnArrow spearInHand = Obj("SpawnArrow").AddComponent<SpawnArrow>();
		spearInHand.Spears = new[] { game.spearPrefabs[0] };
		spearInHand.spawnPoint = game.spawnPoint;

		// Forts 2 and 4 get three soldiers half a unit apart, and fort 5 gets four from 9.8 to
		// 11.3. Game3 keeps only fort 5's.
		Soldiers(2, 3.6f, 4.1f, 4.6f);
		Soldiers(4, 6.6f, 7.1f, 7.6f);
		game.soldiersFort5 = Soldiers(5, 9.8f, 10.3f, 10.8f, 11.3f);
		Box(Sprite("CannonBalls", 9.3f, -0.25f), 0.4f, 0.3f);
	}

	// out of sight above the HUD; Show brings it in
	static Transform Panel(string path)
	{
		// Local (0, 3, 10) under HUD is world (100, 3, 0). Show's target (100, 0.5, 0) and Hide's
		// (100, 3, 0) match those world figures, so Hide returns the panel to where it starts.
		Sprite(path, 0, 3, 10);
		Tween(path, "Show", 100, 0.5f, 0, 0.5f);
		Tween(path, "Hide", 100, 3, 0, 0.5f);
		return made[path].transform;
	}

	/// <summary>
	/// Each Warrior carries its fort number, which Spear sends on a hit. Soldiers come back in the
	/// order of xs.
	/// </summary>
	static Transform[] Soldiers(int fort, params float[] xs)
	{
		Transform[] soldiers = new Transform[xs.Length];
		for (int i = 0; i < xs.Length; i++)
		{
			GameObject soldier = Sprite("Soldier_" + fort + "_" + (i + 1), xs[i], -0.2f);
			Box(soldier, 0.2f, 0.4f);
			soldier.AddComponent<Warrior>().fort = fort;
			soldiers[i] = soldier.transform;
		}
		return soldiers;
	}
}
