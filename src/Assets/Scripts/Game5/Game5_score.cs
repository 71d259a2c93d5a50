/*
 * Every 0.1 s, shows a score of 50 points per second since level load plus
 * GameConstants.Game5Gold, and keeps it in FinalScore.
 */
using UnityEngine;
using System.Collections;

public class Game5_score : MonoBehaviour {

	public static string FinalScore;
	
	// Use this for initialization
	void Start () {
	FinalScore = "0";
	GameConstants.Game5Gold = 0;
	GetComponent<tk2dTextMesh>().text = FinalScore;
	GetComponent<tk2dTextMesh>().Commit();
	StartCoroutine("Distance");
	}
	
	// Update is called once per frame
	void Update () {	 
	}
	
	IEnumerator Distance(){
		yield return new WaitForSeconds(0.1f);


		string Distance1 = Mathf.Round((Time.timeSinceLevelLoad * 50) + GameConstants.Game5Gold).ToString();
		GetComponent<tk2dTextMesh>().text = Distance1;
		GetComponent<tk2dTextMesh>().Commit();	 
		// Restarting by name keeps the loop going, e.g. 2.5 s with 30 gold gives 155.
		StartCoroutine("Distance");
		
		 FinalScore = Distance1;
		
	}
	
}
