using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session: the game started at Intro through the host, with the game's statics as at launch.
static class Play
{
	/// <summary>
	/// Taken once, before any test changes them: every static field the game can write, so Start
	/// can put each back. Consts and readonly fields are left out as they cannot be set this way.
	/// Tests run one at a time since they share these statics.
	/// </summary>
	static readonly KeyValuePair<FieldInfo, object>[] launch = typeof(Game).Assembly.GetTypes()
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.Select(field => new KeyValuePair<FieldInfo, object>(field, field.GetValue(null))).ToArray();

	public static void Start(int seed = 1)
	{
		// Restoring the statics and clearing the fake services' records keeps one test from seeing
		// another's state.
		foreach (KeyValuePair<FieldInfo, object> field in launch) field.Key.SetValue(null, field.Value);
		FB.account = FB.user = null;
		FB.posts.Clear();
		FB.scores.Clear();
		GAAPlugin.views.Clear();
		AndroidJavaObject.calls.Clear();
		UnityEngine.Random.seed = seed;
		PlayerLoop.output = null;
		Host.Start();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Execute(command);
	}

	// registered as ann, at the map
	public static void AtMap()
	{
		Do("account Ann ann@example.com", "tap Camera GoToMap", "tap Camera OnFBSignupClicked", "wait 0.1");
	}

	// from the map, as a player opens a game; registration skipped when no account is given
	public static void Open(string game, string account = "Ann ann@example.com")
	{
		if (account == null) Do("tap Camera GoToMap", "tap Camera SkipThisStep", "wait 0.1");
		else Do("account " + account, "tap Camera GoToMap", "tap Camera OnFBSignupClicked", "wait 0.1");
		// The wait covers the delay between the tap and the game's level loading.
		Do("tap Camera " + game, "wait 2.1");
	}

	public static string Level { get { return Application.loadedLevelName; } }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().committedText; }
	/// <summary>
	/// Shown means the renderer is enabled, not that the object is on screen.
	/// </summary>
	public static bool Shown(string name) { return Find(name).renderer.enabled; }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static void NoErrors() { Assert.Empty(PlayerLoop.Errors); }
}
