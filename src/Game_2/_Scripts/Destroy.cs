using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(gameObject.tag == "Shield")
		{
			StartCoroutine("DestroyAll1");
		}
		else
		{
			StartCoroutine("DestroyAll");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator DestroyAll()
	{
		yield return new WaitForSeconds(15f);
		Destroy(gameObject);
	}
	IEnumerator DestroyAll1()
	{
		yield return new WaitForSeconds(15f);
		Destroy(gameObject);
	}
}
