using UnityEngine;
using System.Collections;

public class Game5_PU : MonoBehaviour {
	
	public Transform[] Items;
	// Use this for initialization
	void Start () {
        StartCoroutine("SpawnItems2");
	}
    
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Spawns one random entry every 22 seconds, indefinitely. Items must not be empty.
    /// </summary>
    IEnumerator SpawnItems2()
    {

       yield return new WaitForSeconds(22);
        Instantiate(Items[Random.Range(0, Items.Length)], transform.position, Quaternion.identity);
        StartCoroutine("SpawnItems2");
    }
}
