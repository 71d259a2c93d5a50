/*
 * Marks one hidden difference as found. It raises a static counter and shows it on the "Diff1"
 * text mesh, adds 150 points to a shared static score, reveals this sprite, plays a particle burst
 * at its position and disables its button.
 */
using UnityEngine;

public class Diff_Found : MonoBehaviour 
{	
	public GameObject FX_Collected;
	
	/// <summary>
	/// These are static, so every Diff_Found instance adds to the same totals; Found, Found2 and
	/// Found3 each raise their own counter but all write it to the same "Diff1" text.
	/// </summary>
	public static int AnswerCount;
	public static int AnswerCount2;
	public static int AnswerCount3;
	public static int Score;
	
	// Use this for initialization
	void Start () 
	{	
		// The one "FX_Found1" emitter is shared, so it is moved to each found spot before it
		// emits.
		FX_Collected = GameObject.Find("FX_Found1");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void Found()
	{
		AnswerCount++;
		
		GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = AnswerCount.ToString();
      	GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
		
		SoundManager.D_RightClick();
		
		Score += 150;
		
		// A shown renderer is what marks this difference as found; Diff_MB checks it when it
		// hints.
		renderer.enabled = true;
		
		FX_Collected.transform.position = transform.position;
		
		FX_Collected.particleEmitter.Emit();
		
		// Disabling the button stops this spot from being scored a second time.
		GetComponent<tk2dButton>().enabled = false;
	}
	
	void Found2()
	{
		AnswerCount2++;
		
		GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = AnswerCount2.ToString();
      	GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
		
		SoundManager.D_RightClick();
	
		Score += 150;
		
		renderer.enabled = true;
		
		FX_Collected.transform.position = transform.position;
		
		FX_Collected.particleEmitter.Emit();
		
		GetComponent<tk2dButton>().enabled = false;
	}
	
	void Found3()
	{
		AnswerCount3++;
		
		GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = AnswerCount3.ToString();
      	GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();

		SoundManager.D_RightClick();
		
		Score += 150;
		
		Debug.Log(AnswerCount3);
		
		renderer.enabled = true;
		
		FX_Collected.transform.position = transform.position;
		
		FX_Collected.particleEmitter.Emit();
		
		GetComponent<tk2dButton>().enabled = false;
	}
}
