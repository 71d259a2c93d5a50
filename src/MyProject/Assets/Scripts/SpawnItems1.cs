using UnityEngine;
using System.Collections;

public class SpawnItems1 : MonoBehaviour {

	public Transform[] Items;
	
	// Use this for initialization
	void Start () {
		StartCoroutine ("SpawnItems2");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	
	IEnumerator SpawnItems2(){
		// About 10–20 spawns per second, each shifted 0–5 units along +X.
		yield return new WaitForSeconds(Random.Range(0.05f, 0.1f));
		Instantiate(Items[Random.Range(0,Items.Length)], 
			transform.position + new Vector3(Random.Range(0f, 5f), 0f, 0f), Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}
	
}
