/*
 * Spends one mystery box to hint at the differences not yet found on the current panel.
 * MB_Activate reads the shared Game.MysteryBoxCount and DiffGame_Main.PanelCounter, then starts a
 * coroutine that visits ten named answer objects in turn, 0.2 seconds apart. Over each object
 * whose renderer is still off, it bursts the "FX_Found1" particles. Found objects are skipped
 * because Diff_Found turns their renderer on.
 */
using UnityEngine;
using System.Collections;

public class Diff_MB : MonoBehaviour 
{	
	public GameObject FX_Collected1;
	
	// Use this for initialization
	void Start () 
	{	
		// This is the same emitter that Diff_Found looks up by name; if no object has that name,
		// Find returns null and each hint step throws when it reaches the emitter.
		FX_Collected1 = GameObject.Find("FX_Found1");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void MB_Activate()
	{
		// Panel 0 uses the A1_ objects and panel 1 uses the 21_ objects. Any other panel value, or
		// zero boxes, does nothing and keeps the count. For example, with 2 boxes on panel 1,
		// HighlightAll2 starts and the count drops to 1.
		if(Game.MysteryBoxCount > 0 && DiffGame_Main.PanelCounter == 0)
		{	
			// The coroutine is started by its name as a string, so that string must match the
			// method name exactly. The box is deducted at once, before any hint shows.
			StartCoroutine("HighlightAll");
			Game.MysteryBoxCount --;
			Debug.Log(Game.MysteryBoxCount);
		}
		else if(Game.MysteryBoxCount > 0 && DiffGame_Main.PanelCounter == 1)
		{
			StartCoroutine("HighlightAll2");
			Game.MysteryBoxCount --;
		}
	}
	
	/// <summary>
	/// Checks A1_1 to A1_10 in order with a 0.2 second wait before each, so a full sweep takes
	/// about 2 seconds. The single emitter is moved before each Emit, so the bursts appear one spot
	/// after another.
	/// </summary>
	IEnumerator HighlightAll()
	{
		yield return new WaitForSeconds(0.2f);
		
		// Find runs again at each step, so if an object is renamed or removed from the scene, Find
		// returns null and the coroutine throws here.
		if(GameObject.Find("A1_1").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_1").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_2").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_2").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_3").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_3").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_4").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_4").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_5").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_5").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_6").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_6").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_7").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_7").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_8").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_8").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_9").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_9").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("A1_10").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("A1_10").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	}
	
	/// <summary>
	/// Runs the same timed sweep as HighlightAll over 21_1 to 21_10, for the second panel.
	/// </summary>
	IEnumerator HighlightAll2()
	{
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_1").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_1").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_2").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_2").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_3").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_3").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_4").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_4").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_5").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_5").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_6").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_6").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_7").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_7").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_8").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_8").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find("21_9").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_9").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	
		yield return new WaitForSeconds(0.2f);
		// Nothing follows this last check, so the coroutine ends after the tenth object.
		if(GameObject.Find("21_10").renderer.enabled == false)
		{
			FX_Collected1.transform.position = GameObject.Find("21_10").transform.position;
			FX_Collected1.particleEmitter.Emit();
		}
	}
	
}
