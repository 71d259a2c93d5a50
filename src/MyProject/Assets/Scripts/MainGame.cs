/*
 * Runs the level-select map scene. On start it restores normal time, shows the shared overall
 * score, unlocks levels 2 to 5, unlocks level 6 above a score threshold, and picks a rank title
 * from score bands. It keeps all of this in static GameConstants fields. The other methods play
 * named iTween events to show or hide screens and panels, and they toggle the Color_ highlight
 * renderers. To start a game, an Open_GameN method checks an unlock flag, lifts every game button,
 * then uses Invoke to call the matching GameN method two seconds later, which loads that game's
 * scene.
 */
using UnityEngine;

public class MainGame : MonoBehaviour
{

	
	
	// Use this for initialization
	void Start () {
		// A timeScale of 0 would stall scaled-time animation and the 2-second Invoke delays used
		// below, so it is reset to 1 first.
		Time.timeScale = 1;
		
		// Find matches by object name, so renaming OverallScore in the scene makes Find return
		// null and this line throw; Commit is needed after setting text so tk2dTextMesh rebuilds
		// its mesh.
		GameObject.Find ("OverallScore").GetComponent<tk2dTextMesh>().text = GameConstants.MainScore.ToString();
		GameObject.Find ("OverallScore").GetComponent<tk2dTextMesh>().Commit();
		
		//Unlock all Levels even when exiting game without completing any Game.
		
		GameConstants.IsLevel2Unlocked = true;
		GameConstants.IsLevel3Unlocked = true;
		GameConstants.IsLevel4Unlocked = true;
		GameConstants.IsLevel5Unlocked = true;
		// Level 6 ( Booster Game) Unlocking
		
		if(GameConstants.MainScore > 100000)
		{
			// The test is strictly greater, so a score of exactly 100000 leaves level 6 locked;
			// nothing here sets IsLevel6Unlocked back to false.
			GameObject.Find("Lock6").gameObject.renderer.enabled = false;
			GameConstants.IsLevel6Unlocked=true;
		}
		
		
		// Bands: up to 50000 gives Mansabdars, above 50000 up to 60000 gives Wazir, above 60000 up
		// to 80000 gives Jawaan, and above 80000 gives Mughal Baadshah; for example, 70000 fails
		// the first two tests and gets Jawaan.
		if(GameConstants.MainScore <= 50000)
		{
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().text = "Mansabdars";
			// The rank is written both to the Grade label and to shared static state.
			GameConstants.PlayerPost="Mansabdars";
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().Commit();
		}
		else if(GameConstants.MainScore > 50000 && GameConstants.MainScore <= 60000)
		{
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().text = "Wazir";
			GameConstants.PlayerPost="Wazir";
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().Commit();
		}
		
		else if(GameConstants.MainScore > 60000 && GameConstants.MainScore <= 80000)
		{
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().text = "Jawaan";
			GameConstants.PlayerPost="Jawaan";
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().Commit();
		}
		
		else if(GameConstants.MainScore > 80000)
		{
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().text = "Mughal Baadshah";
			GameConstants.PlayerPost="Mughal Baadshah";
			GameObject.Find("Grade").GetComponent<tk2dTextMesh>().Commit();
		}
		
		
		//Sound
		SoundManager.std_bgs();
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CertOpen()
	{
		// Plays the iTween event named Play on Cert_Screen; CertClose plays its Hide event.
		iTweenEvent.GetEvent(GameObject.Find("Cert_Screen"), "Play").Play();
	}
	void CertClose()
	{
		iTweenEvent.GetEvent(GameObject.Find("Cert_Screen"), "Hide").Play();
	}
	
	void Certificate()
	{
		// The path depends on the static FBManager.SkippedRegistration flag; both branches call a
		// method by name on the FBManager scene object through SendMessage.
		if(!FBManager.SkippedRegistration)
		{
			GameObject.Find("FBManager").SendMessage("SubmitForCert");
			
		}
		else
		{
			//show email box to receive certificate offline
			GameObject.Find("FBManager").SendMessage("ShowEmailLoginBox");
		}
	}
	
	void Open()
	{
		iTweenEvent.GetEvent(GameObject.Find("Overview_Screen"), "Play").Play();
		
	}
	
	void Close()
	{
		iTweenEvent.GetEvent(GameObject.Find("Overview_Screen"), "Hide").Play();
	}
	
	void CloseMap()
	{
		Application.LoadLevel("Intro");
	}
	
	/// <summary>
	/// This button is gated on IsLevel4Unlocked, lights Color_1, and ends by loading the Test scene
	/// through Game1.
	/// </summary>
	void Open_Game1()
	{
		if(GameConstants.IsLevel4Unlocked)
		{
			Open_Game1_Play();
			GameObject.Find ("Color_1").renderer.enabled = true;
			GameObject.Find ("Color_2").renderer.enabled = false;	
			GameObject.Find ("Color_3").renderer.enabled = false;
			GameObject.Find ("Color_4").renderer.enabled = false;
			GameObject.Find ("Color_5").renderer.enabled = false;
		}
	}
	
	void Open_Booster()
	{
		if(GameConstants.IsLevel6Unlocked)
		{
			Application.LoadLevel("BoosterGame");
		}

	}
	
	void Open_Game2()
	{
		if(GameConstants.IsLevel2Unlocked)
		{
			// Open_Game2 lights Color_3 and loads Game1_Guess, while Open_Game3 lights Color_2 and
			// loads Game2_Difference.
			Open_Game2_Play();
			GameObject.Find ("Color_1").renderer.enabled = false;
			GameObject.Find ("Color_2").renderer.enabled = false;
			GameObject.Find ("Color_3").renderer.enabled = true;
			GameObject.Find ("Color_4").renderer.enabled = false;
			GameObject.Find ("Color_5").renderer.enabled = false;
		}
		else
		{
			Debug.Log("..............Level Locked");
		}		
	}
	
	
	void Open_Game3()
	{
		if(GameConstants.IsLevel3Unlocked)
		{
			Open_Game3_Play();
			GameObject.Find ("Color_1").renderer.enabled = false;
			GameObject.Find ("Color_2").renderer.enabled = true;
			GameObject.Find ("Color_3").renderer.enabled = false;
			GameObject.Find ("Color_4").renderer.enabled = false;
			GameObject.Find ("Color_5").renderer.enabled = false;
		}
		else
		{
			Debug.Log("..............Level Locked");
		}
	}
	
	/// <summary>
	/// Unlike the other openers, this one runs without checking any unlock flag.
	/// </summary>
	void Open_Game4()
	{
		Open_Game4_Play();
		GameObject.Find ("Color_1").renderer.enabled = false;
		GameObject.Find ("Color_2").renderer.enabled = false;
		GameObject.Find ("Color_3").renderer.enabled = false;
		GameObject.Find ("Color_4").renderer.enabled = true;
		GameObject.Find ("Color_5").renderer.enabled = false;
	}
	
	void Open_Game5()
	{
		if(GameConstants.IsLevel5Unlocked)
		{
			Open_Game5_Play();
			GameObject.Find ("Color_1").renderer.enabled = false;
			GameObject.Find ("Color_2").renderer.enabled = false;
			GameObject.Find ("Color_3").renderer.enabled = false;
			GameObject.Find ("Color_4").renderer.enabled = false;
			GameObject.Find ("Color_5").renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// GoUp starts the button animation first, and the scene load is delayed 2 seconds so it can
	/// play; Invoke looks up Game1 by its string name, so renaming that method stops the load with
	/// no compile error.
	/// </summary>
	void Open_Game1_Play()
	{
		GoUp ();
		
		Invoke ("Game1", 2f);
	}
	
	void Open_Game2_Play()
	{
		GoUp ();
		Invoke ("Game2", 2f);
	}
	
	void Open_Game3_Play()
	{
		GoUp ();
		Invoke ("Game3", 2f);
	}
	
	void Open_Game4_Play()
	{
		GoUp ();
		Invoke ("Game4", 2f);
	}
	
	void Open_Game5_Play()
	{
		GoUp ();
		Invoke ("Game5", 2f);
	}
	

	void Game1()
	{
		Application.LoadLevel("Test");
	}
	
	
	void Game2()
	{
		Application.LoadLevel("Game1_Guess");
	}
	
	void Game3()
	{
		Application.LoadLevel("Game2_Difference");
	}
	
	void Game4()
	{
		Application.LoadLevel("Game4_Horse");
	}
	
	void Game5()
	{
		Application.LoadLevel("Game5_Final");
	}
	
	void CloseInstruction()
	{
		// Closes the instructions by moving the object to the fixed world position (5, 0, -3)
		// rather than disabling it.
		GameObject.Find ("Main_Instructions").transform.position = new Vector3 (5, 0, -3);
	}
	
	/// <summary>
	/// Hides all five detail panels and turns off all six Color_ markers, including Color_6, which
	/// no opener here enables.
	/// </summary>
	void HideAll()
	{
		iTweenEvent.GetEvent(GameObject.Find("DetailsPanel_1"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("DetailsPanel_2"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("DetailsPanel_3"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("DetailsPanel_5"), "Hide").Play();
		iTweenEvent.GetEvent(GameObject.Find("DetailsPanel_4"), "Hide").Play();
		
		GameObject.Find ("Color_1").renderer.enabled = false;
		GameObject.Find ("Color_2").renderer.enabled = false;			
		GameObject.Find ("Color_3").renderer.enabled = false;
		GameObject.Find ("Color_4").renderer.enabled = false;
		GameObject.Find ("Color_5").renderer.enabled = false;
		GameObject.Find ("Color_6").renderer.enabled = false;

	}

	void GoUp()
	{
		// All six buttons get the GoUp event, Btn_Game6 included, whether or not level 6 is
		// unlocked.
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game1"), "GoUp").Play();
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game2"), "GoUp").Play();
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game3"), "GoUp").Play();
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game4"), "GoUp").Play();
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game5"), "GoUp").Play();
		iTweenEvent.GetEvent(GameObject.Find("Btn_Game6"), "GoUp").Play();
	}
}
