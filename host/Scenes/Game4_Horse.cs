/*
 * Builds the horse-ride level: Akbar with jump, landing and final-run tweens and two trigger
 * boxes; a Ground whose children (obstacles, a life, coins, a mystery box) ride its 40-second
 * tween; and three spawners holding inactive arrow and fireball prefabs. Obj looks each parent up
 * in made, so every parent is made before its children.
 */
using UnityEngine;

public static partial class Scenes
{
	// Ride of your life: Akbar stays at x -1 while the ground runs left to -112 in 40 s, carrying the track.
	// The legs (Bottom) meet what lies on the track and the fireballs: jump them; the rider's head (Top)
	// meets the arrows, shot from behind: duck.
	public static void Game4_Horse()
	{
		Camera(1).AddComponent<Game4_lives>();
		Sprite("Instructions", 0, 0, -1);
		Shown("Life_1", "Life_2", "Life_3", "IconRun", "Dusting", "Dusting1", "Dusting2", "Stop", "Sky", "Parallex_1", "Parallex_2",
			"Btn_Share", "Btn_Challenge", "Btn_Pause", "Btn_Exit", "HorseEnd");
		Hidden("WIcon", "WTitle", "Lose", "LIcon", "LTitle", "Pause_Screen", "Pause", "Tx", "Btn_Resume");
		Texts("Txt_Score_Final", "Txt_Bonus");
		Label("Win").renderer.enabled = false;
		Box(Obj("coll"), 4, 3).enabled = false;
		Emitters("FX_Collected");
		Sprite("Flag", 0, -2);
		Tween("Flag", "Play", 0, 0.5f, 0);
		Obj("Horse").AddComponent<Horse>();
		Label("MB_Count").gameObject.AddComponent<ShowMysterBoxOnStart>();
		Sprite("MysteryBoxPanel");

		GameObject akbar = Sprite("Akbar", -1, 0.3929511f);
		akbar.AddComponent<tk2dAnimatedSprite>();
		akbar.AddComponent<AudioSource>().clip = new AudioClip { name = "HorseRun" };
		akbar.audio.Play();
		akbar.AddComponent<Game4>();
		// Jump lifts Akbar 0.6 above his height of 0.3929511 in 0.3 s. JumpEnd, after a 0.3 s
		// delay, brings him back down.
		Tween("Akbar", "Jump", -1, 0.9929511f, 0, 0.3f);
		Tween("Akbar", "JumpEnd", -1, 0.3929511f, 0, 0.3f, delay: 0.3f);
		Tween("Akbar", "FinalRun", 5, 0, 0, 2, by: true);
		// Placed from Akbar, Top ends at (-0.8, 0.89) in the world and Bottom at (-1.25, 0.19).
		Obj("Akbar/Top", 0.2f, 0.5f).tag = "Horse";
		Box(made["Akbar/Top"], 0.2f, 0.4f, 1, true);
		Obj("Akbar/Bottom", -0.25f, -0.2f).tag = "Horse";
		Box(made["Akbar/Bottom"], 0.3f, 0.3f, 1, true);
		Sprite("Akbar/Blood", shown: false).AddComponent<tk2dAnimatedSprite>();

		Obj("Ground");
		// Going to -112 in 40 s averages 2.8 units a second, so a coin at x 20 reaches Akbar's x
		// of -1 after about 21 / 2.8 = 7.5 s.
		Tween("Ground", "Play", -112, 0, 0, 40);
		Hazard(Sprite("Ground/Obstacle_1", 5, 0.1f), 0.2f);
		Pickup("Ground/Life", 8).AddComponent<Game4_Power>();
		Pickup("Ground/Coin", 11).AddComponent<CollectCoins>();
		Pickup("Ground/MysteryBox_1", 14).AddComponent<Game4_Mystery>().mysteryBoxPanel = made["MysteryBoxPanel"].transform;
		Emitters("Ground/MysteryBox_1/FX_Collected");
		// i = 2 … 5 puts obstacles at x 31, 51, 71 and 91.
		for (int i = 2; i <= 5; i++) Hazard(Sprite("Ground/Obstacle_" + i, 20 * i - 9, 0.1f), 0.2f);
		// Coin i sits at 19.5 + i/2, making a run from x 20 to 108 with coins half a unit apart.
		for (int i = 1; i <= 177; i++) Pickup("Ground/Coin_" + i, 19.5f + i / 2f).AddComponent<CollectCoins>();

		GameObject arrow = Hazard(Sprite("Arrow"), 0.1f);
		arrow.AddComponent<MoveAll1>();
		arrow.transform.rotation = Quaternion.Euler(0, 0, 45);
		// Prefab deactivates the arrow. The spawner, up and to the left of Akbar, holds it as its
		// only item.
		Obj("Spawner_Arrows", -2.8f, 2.9f).AddComponent<Spawner_Arrows>().Items = new[] { Prefab(arrow) };

		GameObject fireball = Hazard(Sprite("FB_Move"), 0.1f);
		fireball.AddComponent<FB_Move>();
		Sprite("FB_Move/Explo", shown: false).AddComponent<tk2dSpriteAnimator>();
		Sprite("FB_Move/Explo1", shown: false).AddComponent<tk2dSpriteAnimator>();
		Obj("Fireball_Spawner", 20, 20).AddComponent<Spawner_Fireball>().Items = new[] { Prefab(fireball) };
		GameObject fireball1 = Hazard(Sprite("FB_Move1"), 0.1f);
		fireball1.AddComponent<FB_Move1>();
		Obj("Spawner_Fireball1", 2, 2.5f).AddComponent<Spawner_Fireball1>().Items = new[] { Prefab(fireball1) };
	}

	// what costs a life when it meets the horse; fireballs fly nearer the camera, so their boxes are deep
	static GameObject Hazard(GameObject go, float size)
	{
		Box(go, size, size, 10);
		go.AddComponent<Game4_Collisions>();
		return go;
	}

	/// <summary>
	/// The path must name an object already made. Here each pickup sits under Ground at y 0.15.
	/// </summary>
	static GameObject Pickup(string path, float x)
	{
		GameObject pickup = Sprite(path, x, 0.15f);
		Box(pickup, 0.2f, 0.2f);
		pickup.AddComponent<AudioSource>();
		return pickup;
	}
}
