/*
 * Moves this object left every frame, and also down while it is above a set height. One coroutine
 * destroys it 6 seconds after Start. Another, at 1.2 seconds, plays sounds, a camera event and two
 * explosion animations.
 */
using UnityEngine;
using System.Collections;

public class FB_Move : MonoBehaviour 
{

public static float SpeedUnit = -2f;


	// Use this for initialization
	void Start () 
	{		
		StartCoroutine("DestroyMe");
		StartCoroutine("BombShake");
		
		
		Debug.Log(Game4_lives.GameOver);
	}
	
	// Update is called once per frame
	void Update () 
	{
		


		// Above y 0.25 it moves an extra 1 unit left and 2 units down per second (SpeedUnit is
		// -2). The leftward drift below runs every frame either way.
		if(transform.position.y > 0.25f)
		{
			
		transform.Translate(-1*Time.deltaTime,SpeedUnit*Time.deltaTime,0f);
		
		}
		
		else
		{
		}
		
		transform.Translate(-2.2f * Time.deltaTime,0f,0f);
	}
	
	
	
	
	
	IEnumerator DestroyMe()
	{
		
		yield return new WaitForSeconds(6f);
		 Destroy(this.gameObject);
		
	}
	
	IEnumerator BombShake()
	{
		yield return new WaitForSeconds(1.2f);
		
		// After game over the effects are skipped, but Explo is still hidden one second later.
		if(!Game4_lives.GameOver)
		{
		SoundManager.h_Bombexplosion();
		iTweenEvent.GetEvent(Camera.main.gameObject, "Play").Play();
		transform.Find("Explo").renderer.enabled = true;
		SoundManager.h_Neigh();
		transform.Find("Explo").GetComponent<tk2dSpriteAnimator>().Play();
		transform.Find("Explo1").renderer.enabled = true;
		transform.Find("Explo1").GetComponent<tk2dSpriteAnimator>().Play();
		
		}
		yield return new WaitForSeconds(1f);
		transform.Find("Explo").renderer.enabled = false;
		
		
	}
	
	
	
}
