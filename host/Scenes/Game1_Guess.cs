/*
 * Builds the Guess level: the camera carries Game1 with an AudioSource and named clips, beside the
 * question panel, the HUD, and hidden result and pause sprites.
 */
using UnityEngine;

public static partial class Scenes
{
	// The Grand Entry: twenty questions on Questions_Panel, two units apart from height 0
	public static void Game1_Guess()
	{
		GameObject camera = Camera(1);
		camera.AddComponent<AudioSource>();
		// Each public AudioClip field of Game1 gets a clip named after that field.
		Clips(camera.AddComponent<Game1>());
		Texts("Time", "Score", "Diff1", "Txt_Score_Final", "Txt_Bonus");
		Shown("Questions_Panel", "Next_Popup", "Frame", "Guess", "txt_Score", "txt_Time", "txt_Target", "Diff2", "Btn_Pause", "Btn_Exit", "Btn_Share", "Btn_Challenge");
		Hidden("Right", "Wrong", "Win", "WIcon", "WTitle", "Lose", "LIcon", "LTitle", "Pause_Screen", "Pause", "Tx", "Btn_Resume");
		Sprite("FX_Right", shown: false).AddComponent<ParticleEmitter>();
		Sprite("Instructions", 0, 0, -1);
		Box(Obj("coll"), 4, 3).enabled = false;
	}
}
