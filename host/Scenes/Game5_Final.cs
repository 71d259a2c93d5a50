/*
 * Builds the final runner level: Akbar tagged Player with a box and two animation clips; a
 * disabled magnet trigger as his child; spawners 10 along z that hold inactive item prefabs; and a
 * real-time count-down whose tweens report to Game5_Win. Every item passes through Item, so each
 * one carries MoveAll and Destroy.
 */
using UnityEngine;

public static partial class Scenes
{
	// The Battle Royale: Akbar runs on three lanes (x -0.5, 0, 0.5); what the spawners make 10 ahead comes at him along z
	public static void Game5_Final()
	{
		Camera(1).AddComponent<Game5_lives>();
		Sprite("Instructions", 0, 0, -1);
		Shown("Life_1", "Life_2", "Life_3", "SwordInfo", "Panel_win", "MainBase");
		Hidden("Pause_Screen", "Pause", "Tx", "Btn_Resume", "Halt_Screen", "Pause1", "Tx1", "FX_Shield", "SwordIcon");
		Box(Obj("coll"), 4, 3).enabled = false;
		Box(Obj("coll1"), 4, 3).enabled = false;
		Emitters("FX_Collected", "Fireworks1", "Fireworks2", "Fireworks3", "Fw");
		Label("Score").gameObject.AddComponent<Game5_score>();
		Obj("Game5_MoveBase").AddComponent<Game5_MoveBase>();
		Emitters("Rain");
		made["Rain"].AddComponent<Game5_Rain>();
		tk2dSprite night = Sprite("Night").AddComponent<tk2dSprite>();
		// Alpha 0 makes the dark-blue Night overlay start fully transparent, and Night is handed
		// the sprite itself.
		night.color = new Color(0, 0, 0.2f, 0);
		Obj("Night_Fall").AddComponent<Night>().sprite = night;

		GameObject akbar = Sprite("Akbar");
		akbar.tag = "Player";
		Box(akbar, 0.3f, 0.5f, 0.3f).center = new Vector3(0.003937013f, 0.01181102f, 0);
		akbar.AddComponent<tk2dSpriteAnimator>().clips = new[] { new tk2dSpriteAnimationClip { name = "jump" }, new tk2dSpriteAnimationClip { name = "AkbarRun" } };
		akbar.AddComponent<Game5_Akbar>();
		Sprite("Blood", shown: false).AddComponent<tk2dAnimatedSprite>();
		// As a child of Akbar it follows him; its 1.6-wide trigger starts disabled.
		GameObject magnet = Obj("Akbar/PU_Magnet");
		magnet.tag = "Magnet";
		Box(magnet, 1.6f, 1, 1, true).enabled = false;

		Transform obstacle = Item("Obstacle", 0.3f);
		obstacle.gameObject.AddComponent<Game5_Collisions>();
		Transform coin = Item("Coin", 0.2f);
		coin.gameObject.AddComponent<CollectCoins1>();
		// All six lane spawners share this one array. Spawn1 and Spawn1a share lane x -0.5, and
		// likewise 2 with 2a and 3 with 3a.
		Transform[] items = { obstacle, coin };
		Obj("Spawn1", -0.5f, 0, 10).AddComponent<Spawn1>().Items = items;
		Obj("Spawn2", 0, 0, 10).AddComponent<Spawn2>().Items = items;
		Obj("Spawn3", 0.5f, 0, 10).AddComponent<Spawn3>().Items = items;
		Obj("Spawn1a", -0.5f, 0, 10).AddComponent<Spawn1a>().Items = items;
		Obj("Spawn2a", 0, 0, 10).AddComponent<Spawn2a>().Items = items;
		Obj("Spawn3a", 0.5f, 0, 10).AddComponent<Spawn3a>().Items = items;
		// Tree and Finish get size 0, so Item gives them no box.
		Obj("SpawnItems1", 2, 0, 10).AddComponent<SpawnItems1>().Items = new[] { Item("Tree", 0) };
		Transform life = Item("PU_Life", 0.3f), shield = Item("PU_Shield", 0.3f);
		life.gameObject.AddComponent<Game5_Life>();
		shield.gameObject.AddComponent<Game5_Shield>();
		Obj("Game5_PU", 0, 0, 10).AddComponent<Game5_PU>().Items = new[] { life, shield };
		Transform sword = Item("Sword", 0.3f);
		sword.gameObject.AddComponent<Game5_Sword2>();
		Obj("Game5_Sword", 0, 0, 10).AddComponent<Game5_Sword>().Items = new[] { sword };
		GameObject win = Obj("Game5_Win", 0, 0, 10);
		win.AddComponent<Game5_Win>().Items = new[] { Item("Finish", 0) };

		// the count-down, shown in real time while the game is halted: each digit comes down, then hands on to the next
		Obj("CountDown", 0, 10);
		string[] next = { "countDown0", "countDown1", "countDown2", "countDown3", "countDown4" };
		for (int digit = 1; digit <= 5; digit++)
		{
			Sprite("CountDown/" + digit, 0.07889585f, -0.0100562f, -0.65f);
			// Digit d starts at world y 10 - 0.01 and moves by -10 over 1 s to just below 0. It
			// then sends next[d-1] to Game5_Win: digit 1 sends countDown0 and digit 5 sends
			// countDown4.
			Tween("CountDown/" + digit, "Play", 0, -10, 0, 1, by: true, realTime: true, oncomplete: next[digit - 1], oncompletetarget: win);
		}
	}

	// what comes at Akbar: moved by MoveAll, gone after 15 s; a box to meet him when it has a size
	static Transform Item(string name, float size)
	{
		GameObject item = Sprite(name);
		if (size > 0) Box(item, size, size, size, true);
		item.AddComponent<MoveAll>();
		item.AddComponent<Destroy>();
		// The original stays inactive; only copies made from it take part.
		return Prefab(item);
	}
}
