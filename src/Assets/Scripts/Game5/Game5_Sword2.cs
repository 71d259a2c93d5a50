/*
 * When the player enters this trigger, it hides the pickup, plays a sound and, after a short
 * delay, freezes the game and shows a sword info overlay with a countdown from 5. Halt sets
 * Game5_Win.iSHalt and a time scale of 0, and countDown0 undoes both and hides the overlay.
 * countDown4 through countDown0 each hide the previous digit and play the next one, but nothing in
 * this file calls them.
 */
using UnityEngine;
using System.Collections;

public class Game5_Sword2 : MonoBehaviour {

	public static bool iSWon;	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider coll2){ 
		// Only objects tagged Player start the sequence.
		if(coll2.gameObject.tag == "Player"){
			renderer.enabled = false;
			SoundManager.h_Coin();
			StartCoroutine("Crackers1");

		}
	}
	
	IEnumerator Crackers1(){
		yield return new WaitForSeconds(0.1f);
		StartCoroutine("Halt");
		StartCoroutine("CountDown");
		
		iTweenEvent.GetEvent(GameObject.Find("SwordInfo"), "Play").Play();
		iTweenEvent.GetEvent(GameObject.Find("SwordInfo"), "Play2").Play();
		GameObject.Find("Halt_Screen").renderer.enabled = true;
		GameObject.Find("Pause1").renderer.enabled = true;
		GameObject.Find("Tx1").renderer.enabled = true;
		
		CountDown();
		GameObject.Find("coll1").collider.enabled = true;
	}
	
	IEnumerator Halt(){
		// WaitForSeconds uses scaled time, so this one-second wait has to finish before the time
		// scale drops to 0.
		yield return new WaitForSeconds(1.0f);
		Time.timeScale = 0;
		Game5_Win.iSHalt = true;
		SoundManager.A_Pause();
		SoundManager2.A_Pause1();
	}
	
	void CountDown(){
		iTweenEvent.GetEvent(GameObject.Find("5"), "Play").Play();
	}
	
	void countDown4(){
		GameObject.Find("5").renderer.enabled = false;
		iTweenEvent.GetEvent(GameObject.Find("4"), "Play").Play();
	}
	
	void countDown3(){
		GameObject.Find("4").renderer.enabled = false;
		iTweenEvent.GetEvent(GameObject.Find("3"), "Play").Play();
	}
	
	void countDown2(){
		GameObject.Find("3").renderer.enabled = false;
		iTweenEvent.GetEvent(GameObject.Find("2"), "Play").Play();
	}
	
	void countDown1(){
		GameObject.Find("2").renderer.enabled = false;
		iTweenEvent.GetEvent(GameObject.Find("1"), "Play").Play();

	}
	
	void countDown0(){
		GameObject.Find("1").renderer.enabled = false;
		Time.timeScale = 1;
		SoundManager.A_Resume();
		SoundManager2.A_Resume1();
		GameObject.Find("Halt_Screen").renderer.enabled = false;
		GameObject.Find("Pause1").renderer.enabled = false;
		GameObject.Find("Tx1").renderer.enabled = false;
		GameObject.Find("coll1").collider.enabled = false;

		Game5_Win.iSHalt = false;
	}
}
