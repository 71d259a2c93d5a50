/*
 * Acts as a pickup that clears the hit count shared with Game5_Collisions and shows all three life
 * icons again.
 */
using UnityEngine;

public class Game5_Life : MonoBehaviour {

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
            GameConstants.Game5_Lives = 0;
            
            SoundManager.h_Coin();
            // Destroy takes effect at the end of the frame, so the lines below still run.
            Destroy(this.gameObject);
            GameObject.Find("Life_3").renderer.enabled = true;
            GameObject.Find("Life_2").renderer.enabled = true;
            GameObject.Find("Life_1").renderer.enabled = true;
 
        }
    }
}
