/*
 * After a 75-second wait, the assigned sprite's alpha rises by 0.005 every 0.1 seconds up to 0.6.
 */
using UnityEngine;
using System.Collections;

public class Night : MonoBehaviour {

	
	public tk2dSprite sprite;
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine("StartNight");
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator StartNight()
	{
		yield return new WaitForSeconds(75);
		InvokeRepeating("TurnOpaque", 0.1f, 0.1f);
		
		
	}
	
	
	void TurnOpaque()
	{
		if(sprite.color.a >= 1f)
		{
			CancelInvoke("TurnOpaque");
			return;
		}
		if (sprite.color.a < 0.6f)
		{
			// Starting from 0, reaching 0.6 takes 120 steps, about 12 seconds.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a + 0.005f);
		}
	}
}
