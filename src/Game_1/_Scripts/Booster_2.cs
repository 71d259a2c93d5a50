/*
 * Checks a clicked target against the item last selected through Booster_1. When this object's tag
 * equals Booster_1.currentClick and that tag is one of A1 to A9, it fires the FX_Correct burst of
 * the same number, reveals the matching A_ object and increments the shared counter used for
 * scoring.
 */
using UnityEngine;

public class Booster_2 : MonoBehaviour {
	
	/// <summary>
	/// This counter is shared by every instance and reset in Booster_1.Start. Each correct match
	/// adds one, and Booster_1.GameEnd multiplies it by 500.
	/// </summary>
	public static int counter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Check()
	{
		// Each branch makes the same tag test, and the second test picks which numbered effect and
		// answer to show. For example, selecting and then clicking A3 reveals A_3, while a
		// different tag changes nothing.
		if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A1")
		{
			GameObject.Find("FX_Correct1").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_1").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A2")
		{
			GameObject.Find("FX_Correct2").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_2").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A3")
		{
			GameObject.Find("FX_Correct3").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_3").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A4")
		{
			GameObject.Find("FX_Correct4").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_4").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A5")
		{
			GameObject.Find("FX_Correct5").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_5").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A6")
		{
			GameObject.Find("FX_Correct6").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_6").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A7")
		{
			GameObject.Find("FX_Correct7").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_7").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A8")
		{
			GameObject.Find("FX_Correct8").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_8").renderer.enabled = true;
			counter++;
		}
		else if(this.gameObject.tag.ToString() == Booster_1.currentClick.ToString() && Booster_1.currentClick.ToString() == "A9")
		{
			GameObject.Find("FX_Correct9").GetComponent<ParticleEmitter>().Emit();
			GameObject.Find("A_9").renderer.enabled = true;
			counter++;
		}
	}
}
