using UnityEngine;
using System.Collections;

public class Spawner_Arrows : MonoBehaviour {

	public Transform[] Items;

	// Use this for initialization
	void Start () {
	
		StartCoroutine("SpawnItems");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	/// <summary>
	/// Rechecks every 3 s until Gamestart is true; once the loop starts, Gamestart is no longer
	/// read.
	/// </summary>
	IEnumerator SpawnItems()
	{
		yield return new WaitForSeconds(3);
		if(Game4_lives.Gamestart){
			StartCoroutine ("SpawnItems2");
		}
		
		
		else if(!Game4_lives.Gamestart){
			StartCoroutine ("SpawnItems");
		}
		
		
	}	
	
	IEnumerator SpawnItems2()
	{
		// Lower bound 2 s, upper bound 3–5 s; e.g. an inner roll of 3.4 gives a wait of 2–3.4 s.
		yield return new WaitForSeconds(Random.Range(2f, Random.Range(3f, 5f)));
		
		SoundManager.h_fallingarrow();
		
		// Always the first item, with its own rotation, jittered ±0.15 on X.
		Instantiate(Items[0], transform.position + new Vector3(Random.Range(-0.15f, 0.15f), 0f, 0f), Items[0].rotation);
		//item will spawn and then make a new instance after the duration
		StartCoroutine ("SpawnItems2");
	}	
}
