using UnityEngine;

public class MoveAll1 : MonoBehaviour {

		// Use this for initialization
	void Start () 
	{
	}
	
	void Update ()
	{
		transform.Translate (0f, -0.1f, 0f);
	}
}
