/*
 * Moves this object down and left each frame, destroys it 6 seconds after Start, and plays the
 * main camera's iTween "Play" event 1.2 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class FB_Move1 : MonoBehaviour 
{

public static float SpeedUnit = -2f;


	// Use this for initialization
	void Start () 
	{		
		StartCoroutine("DestroyMe");
		StartCoroutine("BombShake");
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		

		// Falls at 2 units per second until y is 0.05 or below. The 1.2 units per second leftward
		// move runs regardless.
		if(transform.position.y > 0.05f)
		{
			
		transform.Translate(0f,SpeedUnit*Time.deltaTime,0f);
		
		}
		
		else
		{
		}
		
		transform.Translate(-1.2f * Time.deltaTime,0f,0f);
	}
	
	
	
	
	
	IEnumerator DestroyMe()
	{
		
		yield return new WaitForSeconds(6f);
		 Destroy(this.gameObject);
		
	}
	
	IEnumerator BombShake()
	{
		yield return new WaitForSeconds(1.2f);
	    iTweenEvent.GetEvent(Camera.main.gameObject, "Play").Play();
		
	}
	
	
	
}
