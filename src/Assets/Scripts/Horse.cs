using UnityEngine;
using System.Collections;

public class Horse : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("Horse1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Horse1(){
		yield return new WaitForSeconds(0.3f);
		SoundManager.h_Neigh();
	}
}
