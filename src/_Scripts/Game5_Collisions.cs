/*
 * Counts hits on the player in the shared GameConstants.Game5_Lives and drops the sword flag in
 * Game5_Win. It also flashes a blood sprite and ends the game on the third hit.
 */
using UnityEngine;
using System.Collections;

public class Game5_Collisions : MonoBehaviour {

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
            SoundManager.h_Hit();
            GameConstants.Game5_Lives++;
            if (Game5_Win.iSSword == true)
            {
                Game5_Win.iSSword = false;
            }
            // Hits one and two leave the count at 1 and 2. The third makes it 3, loads FinalScreen
            // and resets the counter to 0 for the next run.
            if (GameConstants.Game5_Lives > 2)
            {
                GameEnd();
            }
            StartCoroutine("Hit");
        }
    }
    void GameEnd()
    {
        Application.LoadLevel("FinalScreen");
        GameConstants.Game5_Lives = 0;
    }

    IEnumerator Hit()
    {
        yield return new WaitForSeconds(.01f);


        GameObject.Find("Blood").renderer.enabled = true;
        GameObject.Find("Blood").GetComponent<tk2dAnimatedSprite>().Play();
        
        yield return new WaitForSeconds(.4f);

        GameObject.Find("Blood").renderer.enabled = false;

    }
}
