/*
 * Runs Game5's timed finish and its pause-and-power-up sequence through shared static flags. Start
 * launches a 150-second timer that spawns the first item, sets iSWon, plays a fireworks and
 * win-panel show and then loads the FinalScreen scene. The countdown methods mirror those in
 * Game5_Sword2. Here countDown0 also resets the digits through StartPost and starts PowerActive,
 * which turns on the magnet, shield and sword icon and keeps them on while iSSword stays true.
 */
using UnityEngine;
using System.Collections;

public class Game5_Win : MonoBehaviour {
	
	public static bool iSWon;	
	public static bool iSHalt;		

	public Transform[]	Items;
	
	public static bool iSSword;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine("SpawnItems2");
		// Static flags keep their values across scene loads, so each run clears them here.
		iSWon = false;		
		iSHalt = false;		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator SpawnItems2(){
		// This wait uses scaled time, so seconds spent at a time scale of 0 during a halt do not
		// count toward the 150.
		yield return new WaitForSeconds(150);
		// Only Items[0] is used, so the array must hold at least one entry.
		Instantiate(Items[0], transform.position, Quaternion.identity);
		iSWon = true;		
		
		StartCoroutine("Crackers");
	}
	
	IEnumerator Crackers(){
		yield return new WaitForSeconds(0.1f);
		SoundManager.fireworks1();
		GameObject.Find("Fireworks1").GetComponent<ParticleEmitter>().Emit();
		iTweenEvent.GetEvent(GameObject.Find("Panel_win"), "Play").Play();

		// SendMessage calls any SetScore method on FBManager's components, and by default Unity
		// logs an error if none has one.
		GameObject.Find("FBManager").SendMessage("SetScore");

		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks2").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks3").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks1").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks2").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks3").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Fireworks1").GetComponent<ParticleEmitter>().Emit();
		// Bursts go out about every 0.1 s, then there is one 1 s gap before the last burst and the
		// panel hide.
		yield return new WaitForSeconds(1f);
		GameObject.Find("Fireworks2").GetComponent<ParticleEmitter>().Emit();
		
		iTweenEvent.GetEvent(GameObject.Find("Panel_win"), "Hide").Play();
		
		GameObject.Find("Fw").GetComponent<ParticleEmitter>().Emit();

		// Invoke also runs on scaled time, so End waits longer if the game is halted first.
		Invoke("End",2.0f);
		 GameObject.Find("coll1").collider.enabled = true;
	}
	
	void End()
	{
		Application.LoadLevel("FinalScreen");
		GameConstants.Game5_Lives = 0;
	}
	
	IEnumerator Halt(){
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;
		// This is the same halt as Game5_Sword2.Halt but after half a second, and countDown0 is
		// what clears it.
		iSHalt = true;
		SoundManager.A_Pause();
		SoundManager2.A_Pause1();
	}
	
	void CountDown(){
		iTweenEvent.GetEvent(GameObject.Find("5"), "Play").Play();
		iTweenEvent.GetEvent(GameObject.Find("FlagInfo"), "Play").Play();
		iTweenEvent.GetEvent(GameObject.Find("FlagInfo"), "Play2").Play();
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
		
		iSHalt = false;
		
		StartCoroutine("PowerActive");
		// PowerActive waits 0.1 s before enabling anything, so StartPost runs first.
		StartPost();
	}
	
	void Leaderboard(){
		GameObject.Find("FBManager").SendMessage("SetScore");
	}
	
	void StartPost(){
		GameObject.Find("5").renderer.enabled = true;
		GameObject.Find("4").renderer.enabled = true;
		GameObject.Find("3").renderer.enabled = true;
		GameObject.Find("2").renderer.enabled = true;
		GameObject.Find("1").renderer.enabled = true;
		// Makes all five digits visible again at one shared local position, ready for the next
		// countdown.
		GameObject.Find("5").transform.localPosition = new Vector3(0.07889585f, -0.0100562f, -0.65f);
		GameObject.Find("4").transform.localPosition = new Vector3(0.07889585f, -0.0100562f, -0.65f);
		GameObject.Find("3").transform.localPosition = new Vector3(0.07889585f, -0.0100562f, -0.65f);
		GameObject.Find("2").transform.localPosition = new Vector3(0.07889585f, -0.0100562f, -0.65f);
		GameObject.Find("1").transform.localPosition = new Vector3(0.07889585f, -0.0100562f, -0.65f);
	}
	
	IEnumerator SwordOn(){
		yield return new WaitForSeconds(0.1f);
		Debug.Log("donme");
	}
	
	IEnumerator PowerActive(){
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("PU_Magnet").collider.enabled = true;
		GameObject.Find("FX_Shield").renderer.enabled = true;
		GameObject.Find("SwordIcon").renderer.enabled = true;
		iSSword = true;
		// checkMag reschedules itself every 0.1 s while iSSword is true. Once iSSword is set false
		// elsewhere, the next check switches the three power-up objects off and ends the loop.
		StartCoroutine("checkMag");
	}

	IEnumerator checkMag(){
		yield return new WaitForSeconds(0.1f);
		
		if(iSSword != true){
			GameObject.Find("FX_Shield").renderer.enabled = false;
			GameObject.Find("PU_Magnet").collider.enabled = false;
			GameObject.Find("SwordIcon").renderer.enabled = false;
		}else{
			StartCoroutine("checkMag");
		}
		
	}
}
