/*
 * Shield pickup. On contact with a Player-tagged collider, it plays the coin sound; after 0.1 s it
 * shows FX_Shield, sets GameConstants.Game5Speed to -0.5 and disables Akbar's collider for 6 s of
 * scaled time, then restores a speed of -0.1 and re-enables the collider.
 */
using UnityEngine;
using System.Collections;

public class Game5_Shield : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }
    void OnTriggerEnter(Collider coll2)
    {
        if (coll2.gameObject.tag == "Player")
        {
            SoundManager.h_Coin();
            StartCoroutine("PowerActive");
        }
    }
    IEnumerator PowerActive()
    {
        yield return new WaitForSeconds(.1f);
        GameObject.Find("FX_Shield").renderer.enabled=true;
        GameConstants.Game5Speed = -0.5f;
        GameObject.Find("Akbar").collider.enabled=false;
        yield return new WaitForSeconds(6);
        GameObject.Find("FX_Shield").renderer.enabled = false;
        GameConstants.Game5Speed = -0.1f;
        GameObject.Find("Akbar").collider.enabled = true;
    }
    
}
