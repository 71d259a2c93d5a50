using UnityEngine;
using System.Collections;

public class Spawn2 : MonoBehaviour {

	public Transform[] Items;

	// Use this for initialization
	void Start () {
		StartCoroutine ("SpawnItems2");
	
	}
	
	void Update () {
		

	}
	
	/// <summary>
	/// Endless loop, one random item every 4–7 s.
	/// </summary>
	IEnumerator SpawnItems2()
	{
		yield return new WaitForSeconds(Random.Range(4f, 7f));
		Instantiate(Items[Random.Range(0,Items.Length)], transform.position, Quaternion.identity);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}
	
}
