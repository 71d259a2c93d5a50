using UnityEngine;
using System.Collections;

public class Spawn3a : MonoBehaviour
{

	public Transform[] Items;
	
	// Use this for initialization
	void Start ()
	{
		
		 	
		StartCoroutine ("SpawnItems");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	IEnumerator SpawnItems()
	{
		// Spawning starts after 75 s.
		yield return new WaitForSeconds(75);
		StartCoroutine ("SpawnItems2");
	}
	
	IEnumerator SpawnItems2(){
		// Integer overload: waits exactly 2 or 3 s.
		yield return new WaitForSeconds(Random.Range(2, 4));
		Instantiate(Items[Random.Range(0,Items.Length)], transform.position, Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}		
	
}
