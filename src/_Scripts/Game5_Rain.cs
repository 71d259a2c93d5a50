/*
 * Loops rain forever: it waits 5 to 7 seconds, emits for 20 to 27 seconds, then restarts the
 * coroutine; the int Random.Range excludes its max.
 */
using UnityEngine;
using System.Collections;

public class Game5_Rain : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("Rain");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator Rain()
    {
        yield return new WaitForSeconds(Random.Range(5, 8));
        gameObject.GetComponent<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(Random.Range(20, 28));
        gameObject.GetComponent<ParticleEmitter>().emit = false;
        StartCoroutine("Rain");
    }
}
