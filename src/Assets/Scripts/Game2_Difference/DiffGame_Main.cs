/*
 * Runs a three-stage spot-the-difference round: Start resets the static counters and starts
 * polling coroutines, and CloseInstr later starts the countdown and unlocks click counting. Each
 * CheckLevel coroutine polls a Diff_Found answer count once a second, and on ten finds it awards
 * points and blocks further counted clicks through noPop. GotoLevel2 and GotoLevel3 move the
 * panel, reset the timer and counters and restart TimerCount. GameWin and GameLose show the end
 * screen and keep the best score in GameConstants.Game2Score. Retry uses PanelCounter to choose
 * which stage to restart.
 */
using UnityEngine;
using System.Collections;

public class DiffGame_Main : MonoBehaviour {	
	// Timer
	int Timer;
	/// <summary>
	/// Static, so its value outlives a scene load; ClearData resets it in Start.
	/// </summary>
	public static int ClickCounter;
	
	public bool isNoInstructions;
	public bool noPop;
	/// <summary>
	/// 0, 1 or 2 for the stage on screen; Retry reads it to decide what to restore.
	/// </summary>
	public static int PanelCounter;
	/// <summary>
	/// Running score at the moment stage one was cleared; Retry restores it when stage two is
	/// replayed.
	/// </summary>
	int level1score;
	int level2score;
	
	bool isPause;
	/// <summary>
	/// Holds whether Timer was below 11 on the previous frame, so the warning triggers once on the
	/// crossing and not every frame.
	/// </summary>
	bool noBlink;
	
	// Use this for initialization
	void Start () {	
		SoundManager.A_stop ();
		
		// Each of these coroutines restarts itself by name after its wait, so it keeps polling
		// until it meets its end condition or the object is destroyed.
		StartCoroutine("CheckMB");

		ClearData();
	
		PanelCounter = 0;
		Timer = 90;
		
		isNoInstructions = false;
		noPop = false;
	
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		
		StartCoroutine("CheckLevel1");
		StartCoroutine("CheckLevel2");
		StartCoroutine("CheckScore");
		
		Diff_Found.Score = 0;
		
		GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      	GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
	
		GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      	GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
	
		if(FBManager.SkippedRegistration)
		{
			GameObject.Find("Btn_Share").SetActive(false);
			GameObject.Find("Btn_Challenge").SetActive(false);
		}
	}
	
	IEnumerator CheckMB()
	{
		yield return new WaitForSeconds(0.3f);
		
		GameObject.Find("MB_Count").GetComponent<tk2dTextMesh>().text = Game.MysteryBoxCount.ToString ();
      	GameObject.Find("MB_Count").GetComponent<tk2dTextMesh>().Commit();
		
		StartCoroutine("CheckMB");
	}
	
	void Update () {
		// Clicks are counted only once the instructions are closed, no win popup is up and the
		// game is not paused; Update still runs at timeScale 0, so isPause must be checked here.
		if(Input.GetMouseButtonDown(0) && isNoInstructions && !noPop && !isPause)
		{
			Vector3 mouseOri = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Only clicks inside this world-space rectangle count, e.g. a click at (0.5, 0.0)
			// counts and one at (1.2, 0.0) does not.
			if(mouseOri.x >= 0.25f && mouseOri.x <= 1.05f && mouseOri.y >= -0.44f && mouseOri.y <= 0.67f )
			{
				SoundManager.D_BtnClick();
				ClickCounter++;
				GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = ClickCounter.ToString();
      			GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
			}
		}
		
		// Because noBlink is updated after these checks, Blink starts only on the frame Timer
		// first drops below 11; setting Timer back to 60 or 100 clears noBlink so it can trigger
		// again.
		if(Timer < 11 && !noBlink)
		{
			StartCoroutine("Blink");
		}
		
		// Timer falls by one each second, so the first value below 11 is normally 10 and the tick
		// sound plays once on that crossing.
		if(Timer == 10 && !noBlink)
		{
			SoundManager.a_Clicktock();
		}
		// Runs after both checks so that they see the previous frame's value.
		noBlink = Timer < 11;
		
	}
	
	/// <summary>
	/// Hides and shows the Time text over one second, then repeats while Timer is between 0 and 10;
	/// WaitForSeconds stops while timeScale is 0, so the blink freezes during pause.
	/// </summary>
	IEnumerator Blink()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Time").renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Time").renderer.enabled = true;
		
		if(Timer < 11 && Timer >= 0)
		{
			StartCoroutine("Blink");
		}
	}
	
	/// <summary>
	/// Copies Diff_Found.Score to the on-screen score twice a second, so score changes made
	/// elsewhere show up within half a second.
	/// </summary>
	IEnumerator CheckScore()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      	GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
		
		StartCoroutine("CheckScore");
	}
	
	
	IEnumerator CheckLevel1()
	{
		yield return new WaitForSeconds(1f);

		// Ten finds end the stage; once this branch runs the coroutine does not restart, so the
		// award is given at most once per scene load.
		if(Diff_Found.AnswerCount > 9)
		{
			iTweenEvent.GetEvent(GameObject.Find("L1_Win"), "Play").Play();
			SoundManager.A_stop();
			
			noPop = true;
			
			// Fewer clicks earn more, e.g. 40 clicks add 1000 - 200 = 800, and more than 200
			// clicks make the addition negative.
			Diff_Found.Score += (1000 - ClickCounter * 5);
			GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      			GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
		
			// Adds the running total, including any earlier score, and Retry later restores this
			// value for stage two.
			level1score += Diff_Found.Score;
		}
		else
		{
			StartCoroutine("CheckLevel1");
		}
	}
	
	IEnumerator CheckLevel2()
	{
		yield return new WaitForSeconds(1f);
		
		if(Diff_Found.AnswerCount2 > 9)
		{
			SoundManager.A_stop();
			
			noPop = true;
			
			Diff_Found.Score += (1000 - ClickCounter * 5);
			GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      			GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
	
			level2score += Diff_Found.Score;
			
			// Clearing stage two ends the game here with a win.
			GameWin();
		}
		else
		{
			StartCoroutine("CheckLevel2");
		}
	}
	
	IEnumerator CheckLevel3()
	{
		yield return new WaitForSeconds(1f);
		
		if(Diff_Found.AnswerCount3 > 9)
		{
			GameWin();
			
			noPop = true;
			
			Diff_Found.Score += (1000 - ClickCounter * 5);
			GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      			GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
		}
		else
		{
			StartCoroutine("CheckLevel3");
		}
	}
	
	void GameWin()
	{
		GameConstants.IsLevel4Unlocked = true;
		
		SoundManager.A_stop();
		SoundManager.t_bg();
		
		// Integer Random.Range excludes the maximum, so the bonus is 199 to 998.
		int bonus = Random.Range(199, 999);
		
		// The final-score text is set before the bonus is added, while the high-score check below
		// includes the bonus.
		GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      	GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
	
		GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = bonus.ToString();
      	GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();
	
		Diff_Found.Score +=  bonus;
	
		//Game End
		iTweenEvent.GetEvent(GameObject.Find("GameEnd"), "GameEnd").Play();
		
		GameObject.Find("Lose").renderer.enabled = false;
		GameObject.Find("LIcon").renderer.enabled = false;
		GameObject.Find("LTitle").renderer.enabled = false;
		
		GameObject.Find("Win").renderer.enabled = true;
		GameObject.Find("WIcon").renderer.enabled = true;
		GameObject.Find("WTitle").renderer.enabled = true;
		
		// Keeps only the best score, so a lower score never replaces a higher one.
		if(GameConstants.Game2Score < Diff_Found.Score)
		{
			GameConstants.Game2Score =  Diff_Found.Score;
		}
		
		// Sends the message by name to the FBManager object, which must exist in the scene or Find
		// returns null.
		GameObject.Find("FBManager").SendMessage("SetScore");
	}
	
	void Pause()
	{
		SoundManager.A_Pause();
		
		isPause = true;
		GameObject.Find("Pause_Screen").renderer.enabled = true;
		GameObject.Find("Pause").renderer.enabled = true;
		GameObject.Find("Tx").renderer.enabled = true;
		GameObject.Find("Btn_Resume").renderer.enabled = true;
		
		GameObject.Find("coll").collider.enabled = true;
		
		// At timeScale 0 every WaitForSeconds coroutine and the pending Invoke wait, which freezes
		// the countdown, the polls and the blink together.
		Time.timeScale = 0;
	}
	
	void Resume()
	{
		SoundManager.A_Resume();
		
		isPause = false;
		GameObject.Find("Pause_Screen").renderer.enabled = false;
		GameObject.Find("Pause").renderer.enabled = false;
		GameObject.Find("Tx").renderer.enabled = false;
		
		GameObject.Find("Btn_Resume").renderer.enabled = false;
		
		GameObject.Find("coll").collider.enabled = false;
		
		Time.timeScale = 1;
	}
		
	/// <summary>
	/// The counters are static and survive a scene reload, so Start must zero them before the
	/// round.
	/// </summary>
	void ClearData()
	{
		Diff_Found.AnswerCount = 0;
		Diff_Found.AnswerCount2 = 0;
		Diff_Found.AnswerCount3 = 0;
		ClickCounter = 0;
	}	
	
	/// <summary>
	/// Zeroing the answer counts here is what lets Retry tell a lost stage from a won stage two.
	/// </summary>
	void GameLose()
	{
		SoundManager.A_stop();
		SoundManager.t_bg();
		
		Diff_Found.AnswerCount = 0;
		Diff_Found.AnswerCount2 = 0;
		Diff_Found.AnswerCount3 = 0;
		ClickCounter = 0;
		
		GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      	GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
	
		iTweenEvent.GetEvent(GameObject.Find("GameEnd"), "GameEnd").Play();
		iTweenEvent.GetEvent(GameObject.Find("L1_Win"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("L2_Win"), "Hide").Play();
		
		GameObject.Find("Lose").renderer.enabled = true;
		GameObject.Find("LIcon").renderer.enabled = true;
		GameObject.Find("LTitle").renderer.enabled = true;
		
		GameObject.Find("Win").renderer.enabled = false;
		GameObject.Find("WIcon").renderer.enabled = false;
		GameObject.Find("WTitle").renderer.enabled = false;
		
		if(GameConstants.Game2Score < Diff_Found.Score)
		{
			GameConstants.Game2Score =  Diff_Found.Score;
		}
	
		

	}	
	
	void CloseInstr()
	{
		SoundManager.D_BtnClick();
		
		// Moves the instruction panel to (-5, 0, 0), away from its shown position.
		GameObject.Find("Instructions").transform.position = new Vector3(-5, 0, 0);
		
		StartLevel1();
		
		StartCoroutine("TimerCount");
		
		// Set after the timer starts, so clicks begin counting only now.
		isNoInstructions = true;
		
		//Level 1
		iTweenEvent.GetEvent(GameObject.Find("L1BG"), "Play").Play();
		
		//Level 1
		iTweenEvent.GetEvent(GameObject.Find("L1BG"), "Hide").Play();
		
	}
	
	void StartLevel1()
	{
		
	}
	
	IEnumerator TimerCount()
	{
		//Time
		yield return new WaitForSeconds(1f);
		
		Timer = Timer - 1;
		
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
      	GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		
		// The countdown stops as soon as any stage reaches ten finds, so the timer freezes while a
		// win popup is shown.
		if(Timer > 0 && Diff_Found.AnswerCount < 10 && Diff_Found.AnswerCount2 < 10 && Diff_Found.AnswerCount3 < 10)
		{
			StartCoroutine("TimerCount");
		}
		else if(Timer < 1)
		{
			SoundManager.h_Bombexplosion();
			
			// Invoke waits one scaled second, so GameLose runs after the explosion sound and is
			// delayed further if the game is paused.
			Invoke("GameStop", 1);
		}
	}
	
	void GameStop()
	{
		GameLose();
	}
	
	void GotoLevel2()
	{
		iTweenEvent.GetEvent(GameObject.Find("L1_Win"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("L2BG"), "Play").Play();
		
		iTweenEvent.GetEvent(GameObject.Find("L2BG"), "Hide").Play();
		
		noPop = false;
		
		// Each stage change shifts the panel three units down, so stage three sits six units below
		// the start.
		GameObject.Find("Panel").transform.Translate(0, -3, 0);
		
		PanelCounter = 1;

		GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = "0";
      	GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
		
		Timer = 60;
		
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
      	GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		// The counts are zeroed before TimerCount is restarted, because its first check stops the
		// countdown if any count is still ten.
		Diff_Found.AnswerCount = 0;
		Diff_Found.AnswerCount2 = 0;
		Diff_Found.AnswerCount3 = 0;
		
		StartCoroutine("TimerCount");
		
		ClickCounter = 0;
		GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = ClickCounter.ToString();
      	GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
	}
	
	void GotoLevel3()
	{
		iTweenEvent.GetEvent(GameObject.Find("L2_Win"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("L3BG"), "Play").Play();
		
		iTweenEvent.GetEvent(GameObject.Find("L3BG"), "Hide").Play();
		
		noPop = false;
		
		GameObject.Find("Panel").transform.Translate(0, -3, 0);
		
		PanelCounter = 2;
		
		GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = "0";
      	GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
		
		// Stage three gets 100 seconds, against 90 for stage one and 60 for stage two.
		Timer = 100;
		
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
      	GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		Diff_Found.AnswerCount = 0;
		Diff_Found.AnswerCount2 = 0;
		Diff_Found.AnswerCount3 = 0;
		
		StartCoroutine("TimerCount");
		
		ClickCounter = 0;
		GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = ClickCounter.ToString();
      	GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
	}
	
	void GotoMainMenu()
	{
		Application.LoadLevel("MainGame");
	}
	
	void Retry()
	{
		// Stops the warning blink and forces Time visible, since the blink may have been stopped
		// while the text was hidden.
		StopCoroutine("Blink");
		
		GameObject.Find("Time").renderer.enabled = true;
		
		SoundManager.A_stop();
		
		// GameLose has zeroed the answer counts, so after a loss in stage two AnswerCount2 is 0
		// and the second branch runs; after a stage-two win it is still 10 and the scene reloads.
		// With PanelCounter 2 and AnswerCount2 at 9 or below, none of the branches runs.
		if(PanelCounter == 0)
		{	
			Timer = 90;
			
			GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
      			GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
	
			iTweenEvent.GetEvent(GameObject.Find("GameEnd"), "GameEnd2").Play();
			GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = Diff_Found.AnswerCount.ToString();
      			GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
			
			// Hides the ten found-difference markers of stage one and re-enables their buttons so
			// each can be found again.
			GameObject.Find("A1_1").renderer.enabled = false;
			GameObject.Find("A1_2").renderer.enabled = false;
			GameObject.Find("A1_3").renderer.enabled = false;
			GameObject.Find("A1_4").renderer.enabled = false;
			GameObject.Find("A1_5").renderer.enabled = false;
			GameObject.Find("A1_6").renderer.enabled = false;
			GameObject.Find("A1_7").renderer.enabled = false;
			GameObject.Find("A1_8").renderer.enabled = false;
			GameObject.Find("A1_9").renderer.enabled = false;
			GameObject.Find("A1_10").renderer.enabled = false;
			
			GameObject.Find("A1_1").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_2").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_3").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_4").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_5").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_6").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_7").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_8").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_9").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("A1_10").GetComponent<tk2dButton>().enabled = true;
			
		
			
			
			StartCoroutine("TimerCount");
		
			ClickCounter = 0;
			GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = ClickCounter.ToString();
	      		GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
			
			Diff_Found.Score = 0;
			
			GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      			GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
			
		}
		else if(PanelCounter == 1 && Diff_Found.AnswerCount2 < 9)
		{
			Timer = 60;
			
			GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
      			GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
	
			iTweenEvent.GetEvent(GameObject.Find("GameEnd"), "GameEnd2").Play();
			GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = Diff_Found.AnswerCount.ToString();
      			GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
			
			GameObject.Find("21_1").renderer.enabled = false;
			GameObject.Find("21_2").renderer.enabled = false;
			GameObject.Find("21_3").renderer.enabled = false;
			GameObject.Find("21_4").renderer.enabled = false;
			GameObject.Find("21_5").renderer.enabled = false;
			GameObject.Find("21_6").renderer.enabled = false;
			GameObject.Find("21_7").renderer.enabled = false;
			GameObject.Find("21_8").renderer.enabled = false;
			GameObject.Find("21_9").renderer.enabled = false;
			GameObject.Find("21_10").renderer.enabled = false;
			
			GameObject.Find("21_1").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_2").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_3").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_4").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_5").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_6").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_7").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_8").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_9").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("21_10").GetComponent<tk2dButton>().enabled = true;
					
			StartCoroutine("TimerCount");
		
			ClickCounter = 0;
			GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().text = ClickCounter.ToString();
      			GameObject.Find("Clicks").GetComponent<tk2dTextMesh>().Commit();
			
			// Restores the total earned up to the end of stage one, dropping anything gained in
			// the failed stage-two attempt.
			Diff_Found.Score = level1score;
			
			GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = Diff_Found.Score.ToString();
      			GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
			
		}
		else if(Diff_Found.AnswerCount2 > 9)
		{
			Application.LoadLevel("Game2_Difference");
		}
	}
	
	void Exit()
	{
		Application.LoadLevel("MainGame");
	}
	
	void FB_SHARE()
	{
		// The share text carries the best score after a '#', e.g. a best of 1500 sends "The Hot
		// Spot#1500".
		GameObject.Find("FBManager").SendMessage("Share", "The Hot Spot#" + GameConstants.Game2Score);		
	}
		
	void FB_CHALLENGE()
	{
		GameObject.Find("FBManager").SendMessage("Challenge", "The Hot Spot");
	}
}
