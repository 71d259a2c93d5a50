using UnityEngine;
using System.Collections;

public class Spawner_Fireball : MonoBehaviour {
	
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
		// First fireball at 3 + 18 = 21 s, then one every 18 s.
		yield return new WaitForSeconds(3);
		
		StartCoroutine ("SpawnItems2");
	}
	
	IEnumerator SpawnItems2()
	{
		yield return new WaitForSeconds(18);
		Instantiate(Items[Random.Range(0,Items.Length)], transform.position + new Vector3(0f, 0f, 0f), Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}	
}
