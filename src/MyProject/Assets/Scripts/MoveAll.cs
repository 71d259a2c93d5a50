/*
 * Each frame, unless Game5_Win.iSHalt is set, moves forward on local z by
 * GameConstants.Game5Speed.
 */
using UnityEngine;

public class MoveAll : MonoBehaviour
{
	
		// Use this for initialization
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	
		if(!Game5_Win.iSHalt)
		{	
				transform.Translate (0f, 0f, GameConstants.Game5Speed);
		}

	}
	
}
