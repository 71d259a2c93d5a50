/*
 * Sets up the results screen in Start. It hides the share and challenge buttons if registration
 * was skipped and shows the Game5 final score. It then shows either the lose or the win visuals. A
 * random bonus is added only on a win, and the stored Game5 best score rises when the result beats
 * it. The other methods are message handlers that load scenes or forward share, challenge and
 * certificate requests to FBManager.
 */
using UnityEngine;

public class FinalScores : MonoBehaviour {

public Transform btnSubmit;
	// Use this for initialization
	void Start () 
	{
		if (FBManager.SkippedRegistration == true)
		{
			GameObject.Find("Btn_Share").SetActive(false);
			GameObject.Find("Btn_Challenge").SetActive(false);
		}
		
		// Below a main score of 120000, the booster button and its label are moved 10 units along
		// y.
		if(GameConstants.MainScore < 120000)
		{
			GameObject.Find("Btn_Booster").transform.Translate(0,10,0);
			GameObject.Find("txt_Booster").transform.Translate(0,10,0);
		}
	SoundManager.A_stop();
	SoundManager2.A_stop();
	// Random.Range with ints excludes the maximum, so the bonus is 199 to 998.
	BonusScore = Random.Range(199,999);

	GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Game5_score.FinalScore;
	GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
		
		if(Game5_Win.iSWon == false)
		{
			SoundManager.t_lose();
			GameObject.Find("Lose").renderer.enabled = true;
			GameObject.Find("LIcon").renderer.enabled = true;
			GameObject.Find("LTitle").renderer.enabled = true;
			BonusScore = 0;
			
			Game5_score.FinalScore = Game5_score.FinalScore.ToString();
			
				// Game5Score keeps the best result. Convert.ToInt32 throws if FinalScore is not
				// numeric text.
				if(GameConstants.Game5Score < System.Convert.ToInt32(Game5_score.FinalScore))
				{
				GameConstants.Game5Score = System.Convert.ToInt32(Game5_score.FinalScore);
				}
			
		
		}
		
		else
		{
			
			SoundManager.fortconquer();
			GameObject.Find("Win").renderer.enabled = true;
			GameObject.Find("WIcon").renderer.enabled = true;
			GameObject.Find("WTitle").renderer.enabled = true;
			
			
			// Example: a FinalScore of "5000" with a bonus of 300 becomes "5300" before the
			// best-score check.
			Game5_score.FinalScore = (System.Convert.ToInt32(Game5_score.FinalScore) + BonusScore).ToString();
			
					if(GameConstants.Game5Score < System.Convert.ToInt32(Game5_score.FinalScore))
					{
					GameConstants.Game5Score = System.Convert.ToInt32(Game5_score.FinalScore);
					}
			
			// Sent only on a win, after the best score is updated.
			GameObject.Find("FBManager").SendMessage("SetScore");
			
		}
	// Shows 0 on a loss, because BonusScore was reset in that branch.
	GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = BonusScore.ToString();
	GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();
	
	
	
	
	}
	
	private int BonusScore;
	
	void Retry()
		{
		Application.LoadLevel("Game5_Final");
		}
	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
	void GotoMainMenu()
		{
			Application.LoadLevel("MainGame");
		}
		
	
	void Booster()
	{
		
	Application.LoadLevel("BoosterGame");
		
	}
	
	private void FB_SHARE()
	{
		// Joins the title and the best Game5 score with '#', e.g. "The Battle Royale#5300".
		GameObject.Find("FBManager").SendMessage("Share","The Battle Royale#"+ GameConstants.Game5Score);
	}
	
	
	private void FB_CHALLENGE()
	{
	GameObject.Find("FBManager").SendMessage("Challenge","The Battle Royale");
	}
	
	private void SubmitForCert()
	{
		GameObject.Find("FBManager").SendMessage("SubmitForCert");
	}
	
}
