/*
 * Runs a 60-second matching round and its end screen. Start resets the shared Booster_2.counter
 * and starts a coroutine that lowers the Time label once a second. Update watches the nine A_
 * answer objects and schedules GameEnd one second after all of them are visible. Check highlights
 * this item's outline and stores its tag in currentClick, which Booster_2.Check compares against.
 */
using UnityEngine;
using System.Collections;

public class Booster_1 : MonoBehaviour {
	
	public static string currentClick;
	int Timer;
	public static bool isDone;

	// Use this for initialization
	void Start () {
	
		Booster_2.counter = 0;
		isDone = false;
		Timer = 60;
		
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text =  Timer.ToString();
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		StartCoroutine ("TimerCount");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isDone == false && GameObject.Find("A_1").renderer.enabled == true && GameObject.Find("A_2").renderer.enabled == true && GameObject.Find("A_3").renderer.enabled == true && GameObject.Find("A_4").renderer.enabled == true && GameObject.Find("A_5").renderer.enabled == true && GameObject.Find("A_6").renderer.enabled == true && GameObject.Find("A_7").renderer.enabled == true && GameObject.Find("A_8").renderer.enabled == true && GameObject.Find("A_9").renderer.enabled == true)
		{
			// Setting isDone keeps later frames from scheduling GameEnd again, and it also stops
			// the countdown from restarting.
			isDone = true;
			if(isDone == true)
			{
				Invoke("GameEnd", 1f);
			}
			
		}
	}
	
	void Check()
	{
	  	// Every outline is cleared first, so only the latest selection stays highlighted.
	  	GameObject.Find("Main/1/Outline").renderer.enabled = false;
		GameObject.Find("Main/2/Outline").renderer.enabled = false;
		GameObject.Find("Main/3/Outline").renderer.enabled = false;
		GameObject.Find("Main/4/Outline").renderer.enabled = false;
		GameObject.Find("Main/5/Outline").renderer.enabled = false;
		GameObject.Find("Main/6/Outline").renderer.enabled = false;
		GameObject.Find("Main/7/Outline").renderer.enabled = false;
		GameObject.Find("Main/8/Outline").renderer.enabled = false;
		GameObject.Find("Main/9/Outline").renderer.enabled = false;
		transform.Find("Outline").renderer.enabled = true;
		
		currentClick = this.gameObject.tag.ToString();
	}

	void GotoMainMenu()
	{
		Application.LoadLevel("MainGame");
	}
	
	IEnumerator TimerCount(){
		yield return new WaitForSeconds(1f);
 		Timer = Timer - 1;
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().text =  Timer.ToString();
		GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
		// The coroutine restarts itself each second while time remains and the round is open, and
		// at zero it ends the game. If isDone is set first, the countdown just stops and Update's
		// Invoke calls GameEnd.
		if(Timer > 0 && isDone == false)
		{
			StartCoroutine("TimerCount");
		}
		else if(Timer < 1)
		{
			GameEnd();
		}
		
	}
	
	void GameEnd()
	{
		GameObject.Find("Main").transform.Translate(-10,0,0);
		iTweenEvent.GetEvent(GameObject.Find("Guess"), "GameEnd").Play ();
 
		// The score is 500 per correct match plus 1000 per remaining second. For example, 9
		// matches with 20 seconds left gives 4500 + 20000 = 24500.
		GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = ((Booster_2.counter*500) + (Timer*1000)).ToString();
		GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
		if(Booster_2.counter == 0)
		{
			GameObject.Find("Txt_2").GetComponent<tk2dTextMesh>().text =  "You can do better. Try again for the nine jewels";
			GameObject.Find("Txt_2").GetComponent<tk2dTextMesh>().Commit();
		}
	}
	
	void SubmitForCert()
	{
		GameObject.Find("FBManager").SendMessage("SubmitForCert");
	}
}
