using UnityEngine;
using System.Collections;

public class Elephant : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("Elephant1");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator Elephant1()
	{
		yield return new WaitForSeconds(0.3f);
		
		SoundManager.r_Elephant();
	}
}
