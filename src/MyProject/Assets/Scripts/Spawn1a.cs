using UnityEngine;
using System.Collections;

public class Spawn1a : MonoBehaviour {

	public Transform[] Items;
	
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine ("SpawnItems");
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator SpawnItems()
	{
		// After 75 s, moves Spawn1–3 20 units left in their local space, once, then begins
		// spawning.
		yield return new WaitForSeconds(75);
		
		//push spawn points left
		
		GameObject.Find("Spawn1").transform.Translate(-20 ,0f, 0f);
		// Each named object must exist, or Find returns null and this throws.
		GameObject.Find("Spawn2").transform.Translate(-20, 0f, 0f);
		GameObject.Find("Spawn3").transform.Translate(-20, 0f, 0f);
		
		StartCoroutine ("SpawnItems2");
	}	
	
	IEnumerator SpawnItems2(){
		yield return new WaitForSeconds(Random.Range(0.1f, 2f));
		Instantiate(Items[Random.Range(0,Items.Length)], transform.position, Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}
	
}
