/*
 * Handles sign-in and Facebook posts across levels. Logging in fills UserInfo and loads MainGame,
 * while skipping sets the static SkippedRegistration; after that, SetScore, Share and Challenge do
 * nothing and SubmitForCert shows the e-mail box instead. SetScore also fills the current level's
 * ScoreLine rows from FB.Scores.
 */
using UnityEngine;
using System.Collections.Generic;

//Registration and Facebook: lives on the "FBManager" object made at Intro and kept across levels
public class FBManager : MonoBehaviour {
	
	public static bool SkippedRegistration;
	
	void Awake()
	{
		// Keeps the object through LoadLevel, which is why Intro makes one only when Find sees
		// none.
		DontDestroyOnLoad(gameObject);
	}
	
	void ShowLoginBox()
	{
		transform.Find("LoginBox").renderer.enabled = true;
	}
	
	void ShowEmailLoginBox()
	{
		GameConstants.LoggingByEMail = true;
		transform.Find("EmailBox").renderer.enabled = true;
	}
	
	void SkippingRegistration()
	{
		SkippedRegistration = true;
		transform.Find("LoginBox").renderer.enabled = false;
		Application.LoadLevel("MainGame");
	}
	
	void LoginWithFB()
	{
		FB.Login(OnLogin);
	}
	
	void OnLogin(FBUser user)
	{
		if(user == null)
			return;	//login cancelled: stay at Intro
		
		UserInfo.FBId = user.id;
		UserInfo.Name = user.name;
		UserInfo.Email = user.email;
		SkippedRegistration = false;
		transform.Find("LoginBox").renderer.enabled = false;
		Application.LoadLevel("MainGame");
	}
	
	void SubmitForCert()
	{
		if(SkippedRegistration)
		{
			ShowEmailLoginBox();
			return;
		}
		FB.Feed(string.Format("Certificate: {0}, {1}, {2}", UserInfo.Name, GameConstants.PlayerPost, GameConstants.MainScore));
	}
	
	void SetScore()
	{
		if(SkippedRegistration)
			return;
		
		FB.SetScore(GameConstants.MainScore);
		
		//leaderboard rows of this level, ranked
		List<KeyValuePair<string, int>> scores = FB.Scores();
		// Walks ScoreLine1, 2, … until Find returns null. With FinalScreen's three rows and two
		// scores, rows 1 and 2 get ShowScore with ranks 1 and 2, and row 3 gets HideAll.
		for(int i = 1; GameObject.Find("ScoreLine" + i) != null; i++)
		{
			if(i <= scores.Count)
				GameObject.Find("ScoreLine" + i).SendMessage("ShowScore", new ScoreLineData { Rank = i, Name = scores[i - 1].Key, Score = (uint)scores[i - 1].Value });
			else
				GameObject.Find("ScoreLine" + i).SendMessage("HideAll");
		}
	}
	
	//"Title#score": the score for that game; without a title, for the whole game
	void Share(string gameScore)
	{
		if(SkippedRegistration)
			return;
		
		if(gameScore == null)
			FB.Feed(string.Format("{0} scored {1}", UserInfo.Name, GameConstants.MainScore));
		else
			FB.Feed(string.Format("{0} scored {1} in {2}", UserInfo.Name, gameScore.Split('#')[1], gameScore.Split('#')[0]));
	}
	
	void Challenge(string title)
	{
		if(SkippedRegistration)
			return;
		
		// A null title puts the overall MainScore in the request.
		FB.AppRequest(string.Format("{0} challenges you to beat {1}", UserInfo.Name, title == null ? GameConstants.MainScore.ToString() : title));
	}
}
