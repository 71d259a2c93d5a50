// Stand-in for the Facebook service (a sign-in service, not rebuilt): a login answers with the account that
// the host sets and is cancelled when none is set; feed posts, app requests and scores are printed and kept,
// and the scores come back ranked for the leaderboard.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FBUser
{
	public string id, name, email;
}

public static class FB
{
	// the account that the next login answers with
	public static FBUser account;
	public static FBUser user;
	public static List<string> posts = new List<string>();
	public static Dictionary<string, int> scores = new Dictionary<string, int>();

	public static void Login(Action<FBUser> callback)
	{
		user = account;
		Debug.Log(user == null ? "Facebook: login cancelled" : "Facebook: logged in as " + user.name);
		// This answers before Login returns, where the real sign-in answers later.
		callback(user);
	}

	public static void Feed(string message) { Keep("feed: " + message); }
	public static void AppRequest(string message) { Keep("request: " + message); }

	public static void SetScore(int score)
	{
		scores[user.name] = score;
		Keep("score: " + user.name + " " + score);
	}

	public static List<KeyValuePair<string, int>> Scores()
	{
		return scores.OrderByDescending(pair => pair.Value).ToList();
	}

	static void Keep(string post)
	{
		posts.Add(post);
		Debug.Log("Facebook " + post);
	}
}
