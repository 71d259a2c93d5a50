using UnityEngine;
using System.Collections;

public class Spawner_Fireball1 : MonoBehaviour {

	// Use this for initialization
	public Transform[] Items;
	
	void Start () {
	
		StartCoroutine ("SpawnItems");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator SpawnItems()
	{
		yield return new WaitForSeconds(1);
		
		StartCoroutine ("SpawnItems2");
	}
	
	IEnumerator SpawnItems2()
	{
		// Integer Range: waits 10–14 s; the first spawn comes 11–15 s after Start.
		yield return new WaitForSeconds(Random.Range(10, 15));
		Instantiate(Items[Random.Range(0,Items.Length)], transform.position + new Vector3(0f, 0f, 0f), Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}
}
