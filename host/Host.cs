/*
 * Runs the game as a console program and takes typed commands. Main makes the prefs file's folder,
 * then Start clears the engine, loads those prefs, registers a builder for each level name, starts
 * Intro and plays its first frame. Main then hands each input line to Execute until input ends,
 * and saves the prefs. Execute turns a line into engine input, playing one frame after each input
 * that acts at once. Show prints a text view of the current level. A bad number raises
 * FormatException, which Main catches for that line only.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

// Does Unity's part: registers each level's builder, starts the game at Intro, plays it and takes typed commands.
public static class Host
{
	static void Main()
	{
		// The Create option makes the application-data folder if it is missing; the next line
		// makes the subfolder inside it.
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Akbar");
		Directory.CreateDirectory(prefs);
		Start(Path.Combine(prefs, "PlayerPrefs.txt"));
		string line;
		// Input ends when ReadLine returns null. Only FormatException is caught, so any other
		// exception ends Main before the save.
		while ((line = Console.ReadLine()) != null)
			try { Execute(line); }
			catch (FormatException) { Console.WriteLine("not a number: " + line); }
		PlayerPrefs.Save();	// as Unity does on quit
	}

	// a fresh engine at Intro, its first frame played; prefs, when named, are read from and saved to that file
	public static void Start(string prefs = null)
	{
		PlayerLoop.Reset();
		if (prefs != null) PlayerPrefs.Load(prefs);
		// The level table must be filled before PlayerLoop.Start looks up "Intro" below.
		PlayerLoop.levels["Intro"] = Scenes.Intro;
		PlayerLoop.levels["MainGame"] = Scenes.MainGame;
		PlayerLoop.levels["Game1_Guess"] = Scenes.Game1_Guess;
		PlayerLoop.levels["Game2_Difference"] = Scenes.Game2_Difference;
		PlayerLoop.levels["Test"] = Scenes.Test;
		PlayerLoop.levels["Game4_Horse"] = Scenes.Game4_Horse;
		PlayerLoop.levels["Game5_Final"] = Scenes.Game5_Final;
		PlayerLoop.levels["FinalScreen"] = Scenes.FinalScreen;
		PlayerLoop.levels["BoosterGame"] = Scenes.BoosterGame;
		PlayerLoop.Start("Intro");
		PlayerLoop.Frame();
	}

	public static void Execute(string line)
	{
		// Text after '#' is dropped, and runs of spaces or tabs split the rest, so "tap Camera
		// Retry  # again" becomes three words.
		string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The key joins the command and its word count ("tap/3"), so a command with the wrong
		// number of words falls to the help text.
		switch (words[0] + "/" + words.Length)
		{
		case "tap/2":
		case "tap/3":
		case "tap/4":
			GameObject target = GameObject.Find(words[1]);
			if (target == null) { Console.WriteLine("no object " + words[1]); return; }
			// With a message the object gets it directly, with Argument's typed value if one is
			// given. Without one its tk2dButton is tapped, which sends nothing while the button is
			// disabled.
			if (words.Length > 2) target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
			else if (target.GetComponent<tk2dButton>() != null) target.GetComponent<tk2dButton>().Tap();
			else { Console.WriteLine("no button on " + words[1]); return; }
			// The early returns above skip this frame, so a failed tap plays none.
			PlayerLoop.Frame();
			break;
		case "wait/2":
			PlayerLoop.Run(Number(words[1]));
			break;
		case "key/3":
			// No frame is played here; the new axis value is first read on the next frame that
			// runs.
			Input.SetAxis(words[1], Number(words[2]));
			break;
		case "mouse/4":
			Input.SetMouse(Number(words[1]), Number(words[2]), words[3] == "down");
			PlayerLoop.Frame();
			break;
		case "swipe/3":
			Gesture.Swipe(Number(words[1]), Number(words[2]));
			PlayerLoop.Frame();
			break;
		case "account/3":
			// The second word is both id and email. It takes effect at the next FB.Login.
			FB.account = new FBUser { id = words[2], name = words[1], email = words[2] };
			break;
		case "show/1":
			Console.Write(Show());
			break;
		default:
			Console.WriteLine("commands: tap OBJECT [MESSAGE [ARG]], wait SECONDS, key AXIS VALUE, mouse X Y down|up, swipe DX DY, account NAME EMAIL, show");
			break;
		}
	}

	// the level, each visible text, the visible objects, the sound playing
	public static string Show()
	{
		StringBuilder shown = new StringBuilder("level: " + Application.loadedLevelName + "\n");
		foreach (tk2dTextMesh text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>())
			if (text.renderer == null || text.renderer.enabled) shown.AppendLine(text.name + ": " + text.committedText);
		// Text meshes are left out because they are listed above, and same-named renderers merge,
		// e.g. three named "Coin" give "Coin x3".
		string[] visible = UnityEngine.Object.FindObjectsOfType<Renderer>()
			.Where(r => r.enabled && r.GetComponent<tk2dTextMesh>() == null).GroupBy(r => r.name)
			.Select(same => same.Count() == 1 ? same.Key : same.Key + " x" + same.Count()).ToArray();
		shown.AppendLine("visible: " + string.Join(", ", visible));
		// PlayOneShot does not set isPlaying, so one-shot sounds never appear here.
		string[] playing = UnityEngine.Object.FindObjectsOfType<AudioSource>()
			.Where(a => a.isPlaying && a.enabled && a.clip != null).Select(a => a.clip.name).ToArray();
		shown.AppendLine("sound: " + string.Join(", ", playing));
		return shown.ToString();
	}

	static object Argument(string word)
	{
		int whole;
		float number;
		// An integer is tried first, so "3" gives an int, "2.5" a float and "Retry" stays a
		// string.
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) return whole;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
		return word;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}
